/*
 * Report row for a QC sample. Job-level fields, such as job number, site, customer, address,
 * contact and dates, are flattened together with item-level fields, such as job item ID, quantity,
 * stock code, room, contractor, status and payment details.
 */
using System;

namespace DalleRel.Model.Report
{
    public class QCSampleDomainModel : DomainModelBase
    {
        public string TORMERENJobNo { get; set; }
        public string SiteName { get; set; }
        public string CustName { get; set; }
        /// <summary>
        /// DateCreated is required and reads as DateTime.MinValue if never set. DateCompleted and
        /// PaymentDate are nullable.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public DateTime? DateCompleted { get; set; }
        public long JobID { get; set; }
        public string Account { get; set; }
        public int SampleNo { get; set; }
        public string Ad1 { get; set; }
        public string Ad2 { get; set; }
        public string Ad3 { get; set; }
        public string JobType { get; set; }
        public string Contact { get; set; }
        public string Notes { get; set; }
        public string PhHome { get; set; }
        public long RowNumber { get; set; }
        public long JobItemId { get; set; }
        /// <summary>
        /// Qty is a nullable float, while AmountPaid uses a nullable decimal.
        /// </summary>
        public float? Qty { get; set; }
        public string Description { get; set; }
        public string StockCode { get; set; }
        public string Room { get; set; }
        public string User3 { get; set; }
	    public string Contractor { get; set; }
		public string Status { get; set; }
        public string JobItemNotes { get; set; }
        public DateTime? PaymentDate { get; set; }
        public decimal? AmountPaid { get; set; }
    }
}
