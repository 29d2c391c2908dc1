/*
 * Holds a cost center's key, name and description with no behaviour.
 */
namespace Dallerel.Model.Public.CostCenters
{
    public class CostCenterDTO
    {
        public long PkId { get; set; }
        public string Name { set; get; }
        public string Description { set; get; }
    }
}
