/*
 * Core GPS reading extended by the position and map-item models and held by
 * ResourceLocationDomainModel. It stores nullable coordinates, motion and accuracy values, a
 * transaction id, a resource name and three timestamps. It can be built from raw values or from a
 * mobile GPS payload, whose creator identity and date strings are normalised on the way in. Every
 * constructor that takes data ends in SetGPSData. ToDto and ToRDTO project the reading outward,
 * turning missing coordinates into zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.Helpers;
using static DalleRel.Model.Config.DomainConfiguration.Profile;
using Dallerel.Model.Public.Geography;
using DalleRel.Model.Lookup;
using DalleRel.Model.Resource;
using Dallerel.Model.Public.Mobility.GPS;
using DalleRel.Model.Signature;
using Dallerel.Model.Data.GPS;

namespace DalleRel.Model.Gps
{
    public class GpsDomainModel : DomainModelBase
    {
        public enum SourceType { Unknown, PPCPlus, MobilePlus, Navman };

        #region properties
        public string TransactionId { get; set; }

        public string ResourceName { get; set; }


        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public double? Altitude { get; set; }

        public double? Accuracy { get; set; }

        public double? AltitudeAccuracy { get; set; }

        public Int16? SatelliteNo { get; set; }

        public double? Speed { get; set; }

        public double? Heading { get; set; }

        /// <summary>
        /// The private setter fixes Source at construction, and the parameterless constructor
        /// leaves it at Unknown, the enum's zero value.
        /// </summary>
        public SourceType Source { get; private set; }


        /// <summary>
        /// UTC date time of when this position was taken from the satellite
        /// </summary>
        public DateTime? DatetSatellite { get; set; }

        /// <summary>
        /// Date time of the data computer
        /// </summary>
        public DateTime? DateOnDevice { get; set; }

        /// <summary>
        /// UTC date time of when this position was finaly recorded (normaly calucutated on the server when it is saved)
        /// </summary>
        public DateTime? DateCurrent { get; set; }
        #endregion
        /// <summary>
        /// Derives the resource name from a creator identity. Under FleetNo_Driver, only the part
        /// before the first underscore is kept: "12_7" gives "12", and a value with no underscore
        /// comes back whole. Every other rule returns the identity unchanged.
        /// </summary>
        public static string ResolveSourceName(IdentityRule.Value identityType, string createdIdentity)
        {
            switch (identityType)
            {
                case IdentityRule.Value.FleetNo_Driver:
                    return createdIdentity.Split('_')[0]; //Since is not 100% guarantee this split will change ...the pieces of information we want to keep
                default:
                    return createdIdentity; //the vast majority of case
            }
        }

        /// <summary>
        /// Overwrites every reading and timestamp exactly as given, nulls included, with no range
        /// checks.
        /// </summary>
        protected void SetGPSData(double? latitude, double? longitude, double? altitude, double? accuracy, double? altitudeAccuracy, Int16? satelliteNo, double? speed, double? heading, DateTime? dtSatellite, DateTime? dtDevice, DateTime? dtCurrent)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            Accuracy = accuracy;
            AltitudeAccuracy = altitudeAccuracy;
            SatelliteNo = satelliteNo;
            Speed = speed;
            Heading = heading;

            DatetSatellite = dtSatellite;                   // Date and time from GPS Device, can b invalid.
            DateOnDevice = dtDevice;
            DateCurrent = dtCurrent;                        //always UTC
        }

        /// <summary>
        /// Short projection in which a null latitude or longitude becomes 0 through
        /// GetValueOrDefault, so a missing fix appears as 0,0. DateCurrent is exposed as the
        /// creation date.
        /// </summary>
        public GPSDTO ToDto()
        {
            return new GPSDTO()
            {
                SourceName = ResourceName,
                Latitude = Latitude.GetValueOrDefault(),
                Longitude = Longitude.GetValueOrDefault(),
                CreatedDate=DateCurrent
            };
        }

        /// <summary>
        /// Full projection: Source goes out as its enum name, such as "MobilePlus", the device date
        /// as CreatedOn and DateCurrent as ProcessedByApi. Coordinates fall back to 0, while other
        /// optional readings stay null.
        /// </summary>
        public GPSRDTO ToRDTO()
        {
            return new GPSRDTO()
            {
                PkId = PkId,
                TransactionId = TransactionId,
                ResourceName = ResourceName,
                Latitude = Latitude.GetValueOrDefault(),
                Longitude = Longitude.GetValueOrDefault(),
                Altitude = Altitude,
                Accuracy = Accuracy,
                AltitudeAccuracy = AltitudeAccuracy,
                SatelliteNo = SatelliteNo,
                Speed = Speed,
                Source = Source.ToString(),
                Heading = Heading,
                DatetSatellite = DatetSatellite,
                CreatedOn = DateOnDevice,
                ProcessedByApi = DateCurrent,
                CreatedBy = CreatedBy
            };
        }

        #region constructors

        public GpsDomainModel() { }

        /// <summary>
        /// Leaves PkId, TransactionId and CreatedBy unset; the longer constructor sets them.
        /// </summary>
        public GpsDomainModel(string resourceName,
                double? latitude, double? longitude, double? altitude, double? accuracy,
                double? altitudeAccuracy, Int16? satelliteNo, double? speed, double? heading,
            DateTime? dtSatellite, DateTime? dtDevice, DateTime? dtCurrent, SourceType source = SourceType.Unknown) : base()
        {
            ResourceName = resourceName;
            Source = source;
            SetGPSData(latitude, longitude, altitude, accuracy, altitudeAccuracy, satelliteNo, speed, heading, dtSatellite, dtDevice, dtCurrent);
        }

        /// <summary>
        /// Mobile payload path. The resource name is derived from CreatedBy by the identity rule,
        /// while CreatedBy itself is kept whole. The satellite time is set to null, both date
        /// strings are parsed through MobilityHelpers, and Source is fixed to MobilePlus.
        /// </summary>
        public GpsDomainModel(IGpsMDTO gpsMDTO, IdentityRule.Value identityType) : this
            (
                pkId: gpsMDTO.PkID,
                trId: gpsMDTO.TransactionID,
                resourceName: ResolveSourceName(identityType, gpsMDTO.CreatedBy),
                latitude: gpsMDTO.Latitude,
                longitude: gpsMDTO.Longitude,
                altitude: gpsMDTO.Altitude,
                accuracy: gpsMDTO.Accuracy,
                altitudeAccuracy: gpsMDTO.AltitudeAccuracy,
                satelliteNo: gpsMDTO.SatelliteNo,
                speed: gpsMDTO.Speed,
                heading: gpsMDTO.Heading,
                dtSatellite: null,
                dtDevice: MobilityHelpers.FromMobilitySystemDateStringAsNullable(gpsMDTO.dtDevice),
                dtCurrent: MobilityHelpers.FromMobilitySystemDateStringAsNullable(gpsMDTO.dtCurrent),
                createdBy: gpsMDTO.CreatedBy,
                source: SourceType.MobilePlus
            )
        { }

        public GpsDomainModel(long? pkId, string trId, string resourceName,
        double? latitude, double? longitude, double? altitude, double? accuracy,
        double? altitudeAccuracy, Int16? satelliteNo, double? speed, double? heading,
        DateTime? dtSatellite, DateTime? dtDevice, DateTime? dtCurrent, string createdBy, SourceType source = SourceType.Unknown) : base()
        {
            PkId = pkId;
            TransactionId = trId;
            CreatedBy = createdBy;
            ResourceName = resourceName;
            Source = source;
            SetGPSData(latitude, longitude, altitude, accuracy, altitudeAccuracy, satelliteNo, speed, heading, dtSatellite, dtDevice, dtCurrent);
        }
        #endregion
    }
}
