/*
 * Plain holder of four string fields, with no behaviour or checks.
 */
namespace DalleRel.Model.Barcode.BarcodeData
{
    public class VinAndRegoBarcodeDataDTO
    {
        public string VIN { get; set; }
        public string Rego { get; set; }
        public string RefNoLastSeven { get; set; }
        public string RefNoLastSix { get; set; }
    }

}
