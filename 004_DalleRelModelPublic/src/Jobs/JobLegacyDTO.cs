using System;


namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// NOTE THIS CLASS IS TEMPORARY AND GOING TO BE DEPRICATED
    ///  IT IS ONLY CREATED TO MANAGE Inbound List Temporarily IN THE DRIVERS APP
    /// </summary>
    public class JobLegacyDTO
    {
        /// <summary>
        /// Nullable, so a legacy row can come without a job id.
        /// </summary>
        public Int64? JobID { get; set; }
        public string CustRef { get; set; }

        public string JobType { get; set; }
        public string JobBookingType { get; set; }
        public string Account { get; set; }
        public string Contact { get; set; }

        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        public DateTime? ShipArrival { get; set; }
        /// <summary>
        /// The name is kept as it stands because serializers use it as the key.
        /// </summary>
        public string BACCCEDONo { get; set; }

        public string Direction { get; set; }

        public string ReleaseNo { get; set; }
        public string CustomImpNumber { get; set; }
    }
}
