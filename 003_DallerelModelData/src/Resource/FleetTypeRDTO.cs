/*
 * Fleet type reduced to its id and description.
 */
namespace Dallerel.Model.Data.Resource
{
    public class FleetTypeRDTO
    {
        public long PkId { get; set; }
        public string Description { get; set; }
    }
}
