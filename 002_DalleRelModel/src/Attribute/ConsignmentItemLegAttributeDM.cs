using DalleRel.Model.Manifest;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// To be used to model the actual relationship data
    /// </summary>
    public class ConsignmentItemLegAttributeDM : AttributeLinkDomainModel
    {
        /// <summary>
        /// The type is always Custom, with the leg's TransactionID as the value. LegPkId is not set
        /// here and stays null.
        /// </summary>
        public ConsignmentItemLegAttributeDM(ConsignmentItemLegMobilityDTO mobilitLeg) : base(enAttributeType.Custom, mobilitLeg.TransactionID)
        {
            SetTrace(mobilitLeg.ToTraceable());
        }

        #region Attributes & Properties

        /// <summary>
        /// To be mapped to LinkToPkId
        /// </summary>
        public long? LegPkId { get; set; }
        #endregion
    }

}//end of ns
