/*
 * Adds a reference id string to the inherited measurements.
 */
namespace Dallerel.Model.Public.Measurements
{
    public class MeasurementRequestDTO : MeasurementsDTO
    {
        public string RefId { get; set; }
    }
}
