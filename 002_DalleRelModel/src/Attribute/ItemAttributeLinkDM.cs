/*
 * Links an item key to an attribute type and value, with trace. The mobility constructor instead
 * builds a Custom attribute from the item's TransactionID and leaves ItemPkId null.
 */
using Infrastructure.Traceability;
using DalleRel.Model.Manifest;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// To be used to model the actual relationship data
    /// </summary>
    public class ItemAttributeLinkDM : AttributeLinkDomainModel
    {
        public ItemAttributeLinkDM(long itemPkId, enAttributeType type, string value, ITraceable source) : base(type, value)
        {
            ItemPkId = itemPkId;
            SetTrace(source);
        }

        public ItemAttributeLinkDM(ConsignmentItemMobilityDTO mobilitItem) : base(enAttributeType.Custom, mobilitItem.TransactionID)
        {
            SetTrace(mobilitItem.ToTraceable());
        }

        /// <summary>
        /// Set only by the first constructor; otherwise stays null.
        /// </summary>
        public long? ItemPkId { get; private set; }
    }

}//end of ns
