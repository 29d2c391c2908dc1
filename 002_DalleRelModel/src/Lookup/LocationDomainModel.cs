/*
 * Holds a location with description, code, five separate parts Loc1 to Loc5 and an integer
 * priority, all as plain settable properties.
 */
using System;
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class LocationDomainModel : DomainModelBase
    {
        public String strLocation { get; set; }
        public String Description { get; set; }
        public string LocCode { get; set; }
        public string Loc1 { get; set; }
        public string Loc2 { get; set; }
        public string Loc3 { get; set; }
        public string Loc4 { get; set; }
        public string Loc5 { get; set; }
        public int Priority { get; set; }
    }
}
