/*
 * Pairs a parent fleet name with a pool name, both plain strings.
 */
namespace Dallerel.Model.Public.Users
{
    public class FleetPoolMemebrshipDTO
    {
        public string ParentFleet { get; set; }
        public string PoolName { get; set; }
    }
}
