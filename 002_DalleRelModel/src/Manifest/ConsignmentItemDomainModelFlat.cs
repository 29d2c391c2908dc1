/*
 * A flat row for one consignment item with no base class, in which almost every value may be null,
 * unlike ConsignmentItemDomainModel. It also carries Chep, Loscam and Pallets counts and its own
 * audit fields, and has no lists of legs or attributes.
 */
using System;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentItemDomainModelFlat
    {
        public string PkID { get; set; }
        public long ConsignmentItemID { get; set; }
        public long ConsignmentID { get; set; }
        public int? ConsignmentItemLineNumber { get; set; }
        public decimal? Quantity { get; set; }
        /// <summary>
        /// This row has GrossWeight but no Weight.
        /// </summary>
        public decimal? GrossWeight { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Depth { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public bool? DangerousGoods { get; set; }
        public string Desig { get; set; }
        public decimal? Revenue { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }
        public string CreatedBy { get; set; }
        public int? Chep { get; set; }
        public int? Loscam { get; set; }
        public int? Pallets { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime? LastUpdatedOn { get; set; }
    }
}
