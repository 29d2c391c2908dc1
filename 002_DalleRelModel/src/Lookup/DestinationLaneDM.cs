/*
 * Holds a destination lane as id, destination and code; the only constructor requires all three,
 * though the setters stay public.
 */
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class DestinationLaneDM : DomainModelBase 
    {
        public DestinationLaneDM(long pkId, string dest, string code)
        {
            this.PkId = pkId;
            this.Dest = dest;
            this.CODE = code;
        }
        public long PkId { get; set; }
        public string Dest { get; set; }
        public string CODE { get; set; }
    }
}
