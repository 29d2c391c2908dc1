/*
 * Carries a consignment in mobility sync form, with every field as text, including ConsDate.
 * ConsignmentDomainModel takes this type in its constructor and parses ConsDate and the audit
 * dates through MobilityHelpers. The default constructor passes DefaultNumberOFSyncErrorsAllowed
 * to the base.
 */
namespace DalleRel.Model.Manifest
{
    public class ConsignmentMobilityDTO : MobilitySynchronisableModel
    {
        public ConsignmentMobilityDTO() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed) { }

        public string ConsNote { get; set; }
        public string ConsDate { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Consignor { get; set; }
        public string ConsignorAddress1 { get; set; }
        public string ConsignorAddress2 { get; set; }
        public string ConsignorAddress3 { get; set; }
        public string Consignee { get; set; }
        public string ConsigneeAddress1 { get; set; }
        public string ConsigneeAddress2 { get; set; }
        public string ConsigneeAddress3 { get; set; }
        /// <summary>
        /// The ConsignmentDomainModel constructor does not read GeoCode, AccountName or
        /// ServiceType.
        /// </summary>
        public string GeoCode { get; set; }
        public string CustRef { get; set; }
        public string Account { get; set; }
        public string AccountName { get; set; }
        public string ServiceType { get; set; }
        public string SurchargeTypes { get; set; }
        public string Destination { get; set; }
        public string Notes { get; set; }
    }
}
