/*
 * Holds a ship arrival by ship name and voyage number, with an optional creation date and an
 * arrival date kept as a string.
 */
using System;
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class ShipArrivalDomainModel : DomainModelBase
    {
        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        public DateTime? DateCreated { get; set; }
        public string A_Date { get; set; }
    }
}
