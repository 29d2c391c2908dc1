/*
 * Holds a scan's transaction id, value and type as strings.
 */
namespace Dallerel.Model.Public.Mobility.Barcodes
{
    public class BarcodeScanMDTO
    {
        public string TransactionID { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
}
