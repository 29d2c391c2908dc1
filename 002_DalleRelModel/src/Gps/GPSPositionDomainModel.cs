/*
 * Stored GPS position extending the GPS base with its own numeric id, fleet, bearing and remarks,
 * plus an address split into street, suburb, city, country and zip code.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DalleRel.Model.Gps
{
    public class GPSPositionDomainModel : GpsDomainModel
    {
        public long id { get; set; }

        public String Fleet { get; set; }

        public Double? Bearing { get; set; }

        public String Address { get; set; }

        public String Suburb { get; set; }

        public String City { get; set; }

        public String Country { get; set; }

        public String ZipCode { get; set; }

        public String Remarks { get; set; }

        public GPSPositionDomainModel()
            : base()
        {
        }

    }

}
