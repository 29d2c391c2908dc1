using System;
using System.Collections.Generic;
using Infrastructure.Traceability;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Job-level manifest request whose JobItems hold one row per item and leg.
    /// </summary>
    public class JobManifestRequestDTO : INewTraceable
    {
        /// <summary>
        /// Null when the job has not been stored yet.
        /// </summary>
        public long? PkId { get; set; }
        public string Account { get; set; }

        public string JobType { get; set; }
        public string ServiceType { get; set; }
        public string Contact { get; set; }

        public string Notes { get; set; }
        public string JobStatus { get; set; }
        public string DispatchGroup { get; set; }
        public string Branch { get; set; }
        public string Direction { get; set; }
        public string JobMode { get; set; }

        public string CustRef { get; set; }
        public string CustomImpNumber { get; set; }
        public string OrderNo { get; set; }

        // vParam
        public string Ref1 { get; set; }
        public string Ref2 { get; set; }
        public string Ref3 { get; set; }
        public string Ref4 { get; set; }

        public string ShipName { get; set; }
        public string VoyageNo { get; set; }

        /// <summary>
        /// Times are kept as strings, the same as the time fields on the item rows.
        /// </summary>
        public string TimeReady { get; set; }

        public DateTime? LegDateRequired { get; set; }
        public string LegTimeRequired { get; set; }
        public DateTime? LegDateFinishedBy { get; set; }

        /// <summary>
        /// Freight Consignment contextual details - it contains consignment related extra info, and attached DGRecords if DG attachment belongs to this consignment
        /// NOTE: could be null, use as IsNull(itemDetailsContextFreight), before usage
        /// </summary>
        public JobContextFreightDTO ContextFreight { get; set; }

        /// <summary>
        /// Medical Consignment details - contains additional info about consignent got from MED software
        /// NOTE could be null, use as IsNull(itemDetailsContextMEd), before usage
        /// </summary>
        public JobContextMedDTO ContextMed { get; set; }

        /// <summary>
        /// Starts out as an empty list, so callers can add rows without a null check unless
        /// something assigns null to it.
        /// </summary>
        public List<JobItemManifestRequestDTO> JobItems { get; set; } = new List<JobItemManifestRequestDTO>();

        public string BookedBy { get; set; }
        public DateTime? BookedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime? LastUpdatedOn { get; set; }
    }
}
