/*
 * Holds a lane by its code together with its region.
 */
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class LaneDomainModel : DomainModelBase
    {
        public string CODE { get; set; } 
        public string Region { get; set; }
     }
}
