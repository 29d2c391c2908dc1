/*
 * Pairs a from name and a to name with an optional zone and an optional ETA day count.
 */
namespace Dallerel.Model.Data.FromToZone
{
    public class FromToZoneRDTO
    {
        public int UID { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        public int? Zone { get; set; }
        public int? ETADays { get; set; }
    }
}
