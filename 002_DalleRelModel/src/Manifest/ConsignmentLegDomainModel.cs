/*
 * Holds a consignment-level leg as a plain property bag with no behaviour and no constructor.
 * Because nothing is initialised, Signature and ConsignmentLegLogs stay null until a caller
 * assigns them.
 */
using System;
using System.Collections.Generic;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentLegDomainModel : DomainModelBase
    {
        public string PkID { get; set; }
        public int ConsignmentLegID { get; set; }
        public long ConsignmentID { get; set; }
        public string MftNo { get; set; }
        public string LegType { get; set; }
        public DateTime? RequiredDate { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// A nullable int here, whereas the item-level leg model keeps its SignatureID as a string.
        /// </summary>
        public int? SignatureID { get; set; }
        public string ColorCode { get; set; }
        public string Fleet { get; set; }

        public string SignatureGUID { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }
        public DalleRel.Model.Signature.SignatureDomainModel Signature { get; set; }
        public short Sequence { get; set; }
        public List<DalleRel.Model.Job.JobLogOldDM> ConsignmentLegLogs { get; set; }
    }
}
