using DalleRel.Model.Manifest;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// To be used to model the actual relationship data
    /// </summary>
    public class ConsignmentAttributeDM : AttributeLinkDomainModel
    {
        /// <summary>
        /// The type is always Custom, and the value is the consignment's TransactionID.
        /// </summary>
        public ConsignmentAttributeDM(ConsignmentMobilityDTO mobilityCon) : base(enAttributeType.Custom, mobilityCon.TransactionID)
        {
            // A consignment with no key leaves ConsignmentID null.
            if (mobilityCon.PkID.HasValue) ConsignmentID = mobilityCon.PkID;

            SetTrace(mobilityCon.ToTraceable());
        }

        #region Attributes & Properties

        public long ConsignmentAttributeID { get; set; }

        /// <summary>
        /// To be mapped to LinkToPkId
        /// </summary>
        public long? ConsignmentID { get; set; }
        #endregion
    }

}//end of ns
