/*
 * Flattens one item of a job into a single row. It holds reference numbers, goods text, nullable
 * measures, pallet counts and counts of dangerous goods and attachments. A pickup block and a
 * delivery block each give a name, address lines, location, site, depot, contact and invoice text,
 * and a few fields describe the first leg's destination. Unlike ItemRDTO, contacts appear here as
 * a name string plus an optional key instead of nested objects.
 */
namespace Dallerel.Model.Data.Item
{
    public class ItemFlatRDTO
    {
        public long PkId { get; set; }
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string RefNo { get; set; }
        public string FullRefNo { get; set; }
        public string GoodType { get; set; }
        public string GoodDescription { get; set; }
        public string ItemNotes { get; set; }

        /// <summary>
        /// All six measures are nullable decimals, so a missing value stays null instead of reading
        /// as 0.
        /// </summary>
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }

        public int? ItemPallets { get; set; }
        public int? ItemChep { get; set; }
        public int? ItemLoscam { get; set; }

        public int Dgs { get; set; }
        public int Attachments { get; set; }

        /// <summary>
        /// The pickup and delivery keys are long, while FromContactPkId and ToContactPkId are int,
        /// so the two kinds of key do not share a type.
        /// </summary>
        public long? PickupFromPkId { get; set; }
        public string PickupFrom { get; set; }
        public string FromAd1 { get; set; }
        public string FromAd2 { get; set; }
        public string FromAd3 { get; set; }
        public string FromLocation { get; set; }
        public string FromLocationText { get; set; }
        public string FromPostCode { get; set; }
        public string FromSite { get; set; }
        public string FromDepot { get; set; }
        public string FromContact { get; set; }
        public string FromInvDetails { get; set; }
        public int? FromContactPkId { get; set; }

        public long? DeliverToPkId { get; set; }
        public string DeliverTo { get; set; }
        public string ToAd1 { get; set; }
        public string ToAd2 { get; set; }
        public string ToAd3 { get; set; }
        public string ToLocation { get; set; }
        public string ToLocationText { get; set; }
        public int? ToContactPkId { get; set; }
        public long? FirstLegToPkId { get; set; }
        public string ToPostCode { get; set; }
        public string ToSite { get; set; }
        public string ToDepot { get; set; }
        public string ToContact { get; set; }
        public string ToInvDetails { get; set; }

        /// <summary>
        /// These sit beside FirstLegToPkId and hold first-leg values next to the item's own
        /// delivery fields; nothing here keeps them in step.
        /// </summary>
        public string FirstLegToSite { get; set; }
        public string FirtsLegDeliverTo { get; set; }
    }
}
