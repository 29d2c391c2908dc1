/*
 * Holds a location's nullable long key and its name.
 */
namespace Dallerel.Model.Data.Consignee
{
    public class LocationRDTO
    {
        public long? Pkid { get; set; }
        public string Name { get; set; }
    }
    
}
