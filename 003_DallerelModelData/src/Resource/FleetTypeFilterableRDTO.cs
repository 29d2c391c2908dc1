/*
 * Fleet type with its rates as nullable decimals and its capacity, payload, target distance, count
 * and dimensions as nullable floats, so any of them may be absent.
 */
namespace Dallerel.Model.Data.Resource
{
    public class FleetTypeFilterableRDTO
    {
        public long PkId { get; set; }
        public string Description { get; set; }
        public decimal? DeliveryRate { get; set; }
        public float? Capacity { get; set; }
        public float? Payload { get; set; }
        public float? TargetKM { get; set; }
        public decimal? TargetRev { get; set; }
        public decimal? HourlyRate { get; set; }
        public float? Qty { get; set; }
        public float? Heigth { get; set; }
        public float? Width { get; set; }
        public float? Length { get; set; }
    }
}
