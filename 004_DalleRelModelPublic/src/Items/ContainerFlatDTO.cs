/*
 * Flattens a container record into one row: job and item identity, route, reference numbers, ship
 * details, dates, weights and display values. Nullable members can be left empty, while the plain
 * int members read 0 when unset.
 */
using System;

namespace Dallerel.Model.Public.Items
{
    public class ContainerFlatDTO
    {
        public long PkId { get; set; }
        public string Tracker { get; set; }
        public string JobRef { get; set; }
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string From { get; set; }
        public string GridNo { get; set; }
        public string To { get; set; }
        public string GoodsType { get; set; }
        public string RefNo { get; set; }
        /// <summary>
        /// VGMWgt and Wgt are separate nullable decimals; neither is derived from the other.
        /// </summary>
        public decimal? VGMWgt { get; set; }
        public string PinNo { get; set; }
        public string Location { get; set; }
        public string RandomRelNo { get; set; }
        public string Account { get; set; }
        public string ShipName { get; set; }
        public string ShipAgent { get; set; }
        /// <summary>
        /// ShipArrival, DemurrageDate and DetentionDate are nullable, so a missing date is null
        /// rather than DateTime.MinValue.
        /// </summary>
        public DateTime? ShipArrival { get; set; }
        public DateTime? DemurrageDate { get; set; }
        public DateTime? DetentionDate { get; set; }

        public string VoyageNo { get; set; }
        public decimal? Wgt { get; set; }
        public string ReleaseNo { get; set; }

        public string DueColor { get; set; }
        public int AlerLevel { get; set; }
        /// <summary>
        /// Dgs and Attachments are plain ints, so they read 0 when not filled.
        /// </summary>
        public int Dgs { get; set; }
        public int Attachments { get; set; }
    }
}
