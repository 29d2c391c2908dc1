/*
 * Gathers container, job, item, ship and release fields into one flat object, with nullable
 * weights and dates and integer counts for dangerous goods and attachments.
 */
using System;

namespace Dallerel.Model.Data.Item
{
    public class ContainerFlatRDTO
    {
        public long PkId { get; set; }
        public string Tracker { get; set; }
        public string JobRef { get; set; }
        /// <summary>
        /// JobId and ItemNo are non-nullable, so a row that never had them set reads as job 0, item
        /// 0.
        /// </summary>
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string From { get; set; }
        public string GridNo { get; set; }
        public string To { get; set; }
        public string GoodsType { get; set; }
        public string RefNo { get; set; }
        public decimal? VGMWgt { get; set; }
        public string PinNo { get; set; }
        public string Location { get; set; }
        public string RandomRelNo { get; set; }
        public string Account { get; set; }
        public string ShipName { get; set; }
        public string ShipAgent { get; set; }
        public DateTime? ShipArrival { get; set; }
        public DateTime? DemurrageDate { get; set; }
        public DateTime? DetentionDate { get; set; }
        public string VoyageNo { get; set; }
        public short? RefNoCheck { get; set; }
        public decimal? Wgt { get; set; }
        public string ReleaseNo { get; set; }
        public DateTime? DueDate { get; set; }
        /// <summary>
        /// AlerLevel, Dgs and Attachments are plain ints that default to 0; nothing here computes
        /// them.
        /// </summary>
        public int AlerLevel { get; set; }
        public int Dgs { get; set; }
        public int Attachments { get; set; }
    }
}
