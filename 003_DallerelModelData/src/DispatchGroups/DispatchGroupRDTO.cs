/*
 * Holds only a dispatch group name string.
 */
namespace Dallerel.Model.Data.DispatchGroups
{
    public class DispatchGroupRDTO
    {
        public string Name { get; set; }
    }
}
