/*
 * Defines two read views of a consignment leg. The customer view holds addresses, status and the
 * manifest reference. The back-office view inherits it and adds the required date, fleet, cost,
 * payment flag and last updater. ConsignmentItemLegDomainModel.ToBackofficeDTO fills both from one
 * object.
 */
using System;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentLegCustomerDTO
    {
        public long PkID { get; set; }
        public int ItemNo { get; set; }
        public int Sequence { get; set; }
        public string LegType { get; set; }
        public string FromName { get; set; }

        public string FromDepo { get; set; }
        public string FromAddress1 { get; set; }
        public string FromAddress2 { get; set; }
        public string FromAddress3 { get; set; }

        public string ToName { get; set; }
        public string ToDepo { get; set; }
        public string ToAddress1 { get; set; }
        public string ToAddress2 { get; set; }
        public string ToAddress3 { get; set; }

        public string MftNo { get; set; }
        public string Invoice { get; set; }
        public string Status { get; set; }
        public string StatusResult { get; set; }
        /// <summary>
        /// Non-nullable, unlike DateRequired in the subclass, so it always holds a value:
        /// DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime LastUpdatedOn { get; set; }

    }

    public class ConsignmentLegBackOfficeDTO : ConsignmentLegCustomerDTO
    {
        public DateTime? DateRequired { get; set; }
        public string Fleet { get; set; }
        public decimal Cost { get; set; }
        public bool IsPaid { get; set; }
        public string UpdatedBy { get; set; }
    }
}
