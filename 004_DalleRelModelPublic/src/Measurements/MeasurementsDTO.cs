/*
 * Holds five nullable measures, so an unset value reads null rather than 0.
 */
namespace Dallerel.Model.Public.Measurements
{
    public class MeasurementsDTO
    {
        public double? Qty { get; set; }
        public double? Cubic { get; set; }
        public double? Wgt { get; set; }
        public double? Pallets { get; set; }
        public double? Packs { get; set; }
    }
}
