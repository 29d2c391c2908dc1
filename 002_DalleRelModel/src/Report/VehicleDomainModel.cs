/*
 * Vehicle row with VIN, make, model, type, colour, nullable in and out dates and account. It does
 * not derive from DomainModelBase, and VehicleStoreLocationDomainModel lists it.
 */
using System;

namespace DalleRel.Model.Report
{
    public class VehicleDomainModel
    {  
        public string VINNO { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public string Type { get; set; }

        public string Colour { get; set; }

        public DateTime?   DateIn { get; set; }

        public DateTime?  DateOut { get; set; }

        public string Account { get; set; }
    }
}
