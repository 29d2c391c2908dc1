/*
 * Holds a suburb's key, depot and name, with an optional integer zone.
 */
namespace Dallerel.Model.Data.DestinationLane
{
    public class SuburbRDTO
    {
        public long PkId { get; set; }
        public string Depot { get; set; }
        public string Name { get; set; }
        public int? Zone { get; set; }
    }
}
