/*
 * Holds one device GPS reading: position, altitude, accuracy, speed, heading, two time strings,
 * satellite count and record keys. Every setter is private and marked [JsonProperty], so Json.NET
 * can populate the object when deserializing while other code can only read it. All numbers are
 * nullable, so missing readings stay null rather than 0.
 */
using Newtonsoft.Json;

namespace Dallerel.Model.Public.Mobility.GPS
{
    public class GpsMDTO : IGpsMDTO
    {

        [JsonProperty]
        public double? Latitude { get; private set; }
        [JsonProperty]
        public double? Longitude { get; private set; }
        [JsonProperty]
        public double? Altitude { get; private set; }
        [JsonProperty]
        public double? Accuracy { get; private set; }
        [JsonProperty]
        public double? AltitudeAccuracy { get; private set; }
        [JsonProperty]
        public double? Speed { get; private set; }
        [JsonProperty]
        public double? Heading { get; private set; }
        /// <summary>
        /// dtDevice and dtCurrent are kept as strings and are not parsed into dates here.
        /// </summary>
        [JsonProperty]
        public string dtDevice { get; private set; }
        [JsonProperty]
        public string dtCurrent { get; private set; }
        /// <summary>
        /// Typed short?, unlike the double? readings above.
        /// </summary>
        [JsonProperty]
        public short? SatelliteNo { get; private set; }
        [JsonProperty]
        public long? PkID { get; private set; }
        [JsonProperty]
        public string TransactionID { get; private set; }
        [JsonProperty]
        public string CreatedBy { get; private set; }
    }
}
