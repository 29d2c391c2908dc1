/*
 * Carries a consignee row for lookups: id, depot, name and three address lines, with no behaviour
 * of its own.
 */
namespace DalleRel.Model.Lookup
{
    public class ConsigneeLookupDTO
    {
        public long PkId { get; set; }
        public string Depot { get; set; }
        public string Name { get; set; }
        public string Ad1 { get; set; }
        public string Ad2 { get; set; }
        public string Ad3 { get; set; }
    }
}
