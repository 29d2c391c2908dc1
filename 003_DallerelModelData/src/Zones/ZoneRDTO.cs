/*
 * Zone code and description keyed by UID, with a flag marking depot zones.
 */
namespace Dallerel.Model.Data.Zones
{
    public class ZoneRDTO
    {
        public long UID { get; set; }
        public string Zone { get; set; }
        public string Description { get; set; }
        public bool IsDepot { get; set; }
    }
}
