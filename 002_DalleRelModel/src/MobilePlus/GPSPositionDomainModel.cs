/*
 * Records one GPS fix for a fleet. It holds coordinates, three separate timestamps (current,
 * satellite and device), speed, bearing and heading, satellite count, accuracy and altitude data,
 * a reverse-geocoded address and the last sync time.
 */
using System;

namespace DalleRel.Model.MobilePlus
{
    public class GPSPositionDomainModel : DomainModelBase
    {
        public long id { get; set; }
        public string TransactionID { get; set; }
        public long? PositionID { get; set; }
        public string Fleet { get; set; }
        public DateTime? DtCurrent { get; set; }
        /// <summary>
        /// All measurement fields are nullable, so a missing reading stays null instead of reading
        /// as zero.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public DateTime? DtSatellite { get; set; }
        public DateTime? DtDevice { get; set; }
        public double? Speed { get; set; }
        public double? Bearing { get; set; }
        public short? SatelliteNo { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string Remarks { get; set; }
        public double? Accuracy { get; set; }
        public double? Altitude { get; set; }
        public double? AltitudeAccuracy { get; set; }
        /// <summary>
        /// Heading is kept apart from Bearing; nothing here links the two values.
        /// </summary>
        public double? Heading { get; set; }
        public DateTime? LastSyncedOn { get; set; }
    }
}
