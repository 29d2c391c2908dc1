/*
 * Holds a fleet type row for filtering: description, rates, capacity, payload, targets, quantity
 * and dimensions. Money-like rates and revenue are decimal?, while capacity, payload, distance
 * target and dimensions are float?.
 */
namespace Dallerel.Model.Public.Resources
{
    public class FleetTypeFilterableDTO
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
