/*
 * Carries the values shown on a label: job and item numbers, a reference, to and from names with
 * three address lines each, cubic, weight, notes and quantities, with no logic of its own.
 */
namespace DalleRel.Model.Label
{
    public class LableInfoDTO
    {
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string RefNo { get; set; }
        public string ToName { get; set; }
        public string ToAd1 { get; set; }
        public string ToAd2 { get; set; }
        public string ToAd3 { get; set; }
        public string FromName { get; set; }
        public string FromAd1 { get; set; }
        public string FromAd2 { get; set; }
        public string FromAd3 { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Wgt { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// The quantities are nullable, so a count that was never set stays null instead of 0.
        /// </summary>
        public decimal? QtyTotal { get; set; }
        public decimal? QtyPallet { get; set; }
        public decimal? QtyRoll { get; set; }
        public decimal? QtyParcel { get; set; }
        public decimal? QtyOther { get; set; }
    }
}
