/*
 * Holds one position reading: a transaction id, a resource name, required latitude and longitude,
 * and optional altitude, accuracy, satellite count, speed, heading and timestamps.
 */
using System;

namespace Dallerel.Model.Data.GPS
{
    public class GPSRDTO
    {
        public long? PkId { get; set; }
        public string TransactionId { get; set; }
        public string ResourceName { get; set; }
        /// <summary>
        /// Only Latitude and Longitude among the readings are non-nullable, so they read as 0 when
        /// unset rather than null.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
        public string Source { get; set; }
        public double? Accuracy { get; set; }
        public double? AltitudeAccuracy { get; set; }
        public short? SatelliteNo { get; set; }
        public double? Speed { get; set; }
        public double? Heading { get; set; }
        public DateTime? DatetSatellite { get; set; }
        public DateTime? ProcessedByApi { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
    }
}
