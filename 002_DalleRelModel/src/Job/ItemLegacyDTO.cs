/*
 * Plain carrier of one job item's legacy fields, including consignment references, goods measures,
 * sender and receiver addresses, agents, flags, dates and its legs; it holds no logic.
 */
using System;
using System.Collections.Generic;
using Dallerel.Model.Public.Jobs;

namespace DalleRel.Model.Job
{
    public class ItemLegacyDTO
    {
        public System.Int64 JobID { get; set; }
        public int ItemNo { get; set; }
        public System.String ConNote { get; set; }
        public System.String RefNo { get; set; }
        public System.String GoodsType { get; set; }
        public System.String GoodsDesc { get; set; }
        /// <summary>
        /// Qty, Weight and Cubic are nullable, so an unknown value stays null instead of being read
        /// as zero.
        /// </summary>
        public System.Decimal? Qty { get; set; }
        public System.Decimal? Weight { get; set; }
        public System.Decimal? Cubic { get; set; }
        public System.String FromName { get; set; }
        public System.String FromAd1 { get; set; }
        public System.String FromAd2 { get; set; }
        public System.String FromAd3 { get; set; }
        public System.String ToName { get; set; }
        public System.String ToAd1 { get; set; }
        public System.String ToAd2 { get; set; }
        public System.String ToAd3 { get; set; }
        public System.String RandomRelNo { get; set; }
        public System.String CustomAgent { get; set; }
        public System.String ShippingAgent { get; set; }
        public System.String DehireDepot { get; set; }
        /// <summary>
        /// The nullable flags keep three states: true, false, or null when nothing was recorded.
        /// </summary>
        public System.Boolean? DG { get; set; }
        public System.Boolean? DoorsForward { get; set; }
        public System.Boolean? DoorsRear { get; set; }
        public System.Boolean? DOReceived { get; set; }
        public System.Boolean? WghtDecReceived { get; set; }
        public DateTime? DetentionDate { get; set; }
        public DateTime? DemurrageDate { get; set; }
        public System.String Status { get; set; }
        public System.String Notes { get; set; }
        /// <summary>
        /// Legs has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public List<LegDomainModel> Legs { get; set; }
        /// <summary>
        /// CreatedOn and LastUpdatedOn are not nullable, so if never set they hold
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public System.String CreatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public System.String LastUpdatedBy { get; set; }

    }
}
