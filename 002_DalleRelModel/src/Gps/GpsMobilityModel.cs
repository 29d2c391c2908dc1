/*
 * Mobile-side GPS record implementing IGpsMDTO, the input of GpsDomainModel's mobile constructor.
 * Its device and current dates stay strings here and are parsed there.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Dallerel.Model.Public.Mobility.GPS;

namespace DalleRel.Model.Gps
{
    public class GpsMobilityModel : MobilitySynchronisableModel, IGpsMDTO
    {
        public GpsMobilityModel() : base(0, false) { }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public double? Altitude { get; set; }

        public double? Accuracy { get; set; }

        public double? AltitudeAccuracy { get; set; }

        public double? Speed { get; set; }

        public double? Heading { get; set; }

        public string dtDevice { get; set; }

        public string dtCurrent { get; set; }

        public Int16? SatelliteNo { get; set; }
    }
}
