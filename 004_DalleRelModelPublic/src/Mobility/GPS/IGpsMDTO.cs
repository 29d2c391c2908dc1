using System;

namespace Dallerel.Model.Public.Mobility.GPS
{
    /// <summary>
    /// This used to be known as DallerelMobilitySchema(s).GPSModel but we have gone too far from the legacy.
    /// </summary>
    public interface IGpsMDTO
    {
        /// <summary>
        /// Read-only contract in which every reading is nullable, so a fix can be partial.
        /// </summary>
        Int64? PkID { get; }
        string TransactionID { get; }
        Double? Latitude { get; }
        Double? Longitude { get; }
        Double? Altitude { get; }
        Double? Accuracy { get; }
        Double? AltitudeAccuracy { get; }
        Double? Speed { get; }
        Double? Heading { get; }
        /// <summary>
        /// Device and server times are strings, so parse them with care.
        /// </summary>
        string dtDevice { get; }
        string dtCurrent { get; }
        Int16? SatelliteNo { get; }
        String CreatedBy { get; }
    }
}
