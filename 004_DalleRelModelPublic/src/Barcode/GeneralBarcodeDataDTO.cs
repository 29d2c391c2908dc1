/*
 * Carries a barcode lookup's leg key, reference number and optional test value.
 */
namespace Dallerel.Model.Public.Barcode
{
    public class GeneralBarcodeDataDTO
    {
        public long? LegPkId { get; set; }
        public string RefNo { get; set; }
        public int? Test { get; set; }
    }
}
