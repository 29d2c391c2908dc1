/*
 * Holds a goods type entry with its code and category.
 */
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class GoodDomainModel : DomainModelBase
    {
        public string GoodsType { get; set; }

        public string Code { get; set; }
        public string Category { get; set; }
    }
}
