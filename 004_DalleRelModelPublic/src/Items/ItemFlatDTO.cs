/*
 * Flattens one item and its route into a single row: identity, goods, measures and counts, then a
 * pickup group, a delivery group and first-leg fields. The From and To groups mirror each other
 * field for field, each with a nullable key, three address lines, site, depot, post code, a
 * contact key and name, and invoice details.
 */
namespace Dallerel.Model.Public.Items
{
    public class ItemFlatDTO
    {
        /// <summary>
        /// PkId is the row key; JobId with ItemNo places the item within its job.
        /// </summary>
        public long PkId { get; set; }
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string RefNo { get; set; }
        public string FullRefNo { get; set; }
        public string GoodType { get; set; }
        public string GoodDescription { get; set; }
        /// <summary>
        /// Measures and dimensions are nullable decimals, so a missing value reads null, not 0.
        /// </summary>
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        public string ItemNotes { get; set; }
        public int? ItemPallets { get; set; }
        public int? ItemChep { get; set; }
        public int? ItemLoscam { get; set; }

        /// <summary>
        /// Dgs and Attachments are plain ints and read 0 when not filled.
        /// </summary>
        public int Dgs { get; set; }
        public int Attachments { get; set; }

        /// <summary>
        /// Nullable key of the pickup point; its name and address follow as text.
        /// </summary>
        public long? PickupFromPkId { get; set; }
        public string PickupFrom { get; set; }
        public string FromAd1 { get; set; }
        public string FromAd2 { get; set; }
        public string FromAd3 { get; set; }
        public string FromSite { get; set; }
        public string FromDepot { get; set; }
        public string FromPostCode { get; set; }
        public long? FromContactPkId { get; set; }
        public string FromContact { get; set; }
        public string FromInvDetails { get; set; }


        /// <summary>
        /// Nullable key of the delivery point, matching the pickup group above.
        /// </summary>
        public long? DeliverToPkId { get; set; }
        public string DeliverTo { get; set; }
        public string ToAd1 { get; set; }
        public string ToAd2 { get; set; }
        public string ToAd3 { get; set; }
        public string ToSite { get; set; }
        public string ToDepot { get; set; }
        public string ToPostCode { get; set; }
        public long? ToContactPkId { get; set; }
        public string ToContact { get; set; }
        public string ToInvDetails { get; set; }

        /// <summary>
        /// Describes where the first leg ends, which can differ from the item's final delivery
        /// point.
        /// </summary>
        public string FirstLegToSite { get; set; }
        public string FirtsLegDeliverTo { get; set; }
        public long? FirstLegToPkId { get; set; }
    }
}
