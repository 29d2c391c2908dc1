/*
 * Optional address and coordinates, used for GeospatialDefaultLocations' fixed default positions.
 */
using System;


namespace DalleRel.Model.Geography
{
    public class LocationDM
    {
        public String Address { get; set; }

        public Double? Latitude { get; set; }

        public Double? Longitude { get; set; }

        public Double? Altitude { get; set; }
    }
}
