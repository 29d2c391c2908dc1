/*
 * Domain model holding only the name of a dehire depot.
 */
namespace DalleRel.Model.Lookup
{
    using System.Linq;

    public class DehireDomainModel : DomainModelBase
    {
        public string DehireDepot { get; set; }
    }
}
