/*
 * Holds a suburb's key, depot, name and optional zone.
 */
namespace Dallerel.Model.Public.DestinationLanes
{
    public class SuburbDTO
    {
        public long PkId { get; set; }
        public string Depot { get; set; }
        public string Name { get; set; }
        public int? Zone { get; set; }
    }
}
