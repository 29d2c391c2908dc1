/*
 * Checks how a device signature and GPS position become server records and how server keys flow
 * back to the device model. It covers the default styling of map items and known default
 * locations. It also checks the lookups that confirm a signature or position already exists only
 * when both the transaction id and the creating device match. Signed builds the device JSON shared
 * by these tests.
 */
using System;
using System.Collections.Generic;
using DalleRel.Model.Geography;
using DalleRel.Model.Gps;
using DalleRel.Model.Signature;
using Infrastructure.Helpers;
using Xunit;
using static DalleRel.Model.Config.DomainConfiguration.Profile;

namespace Tests.Model.Records
{
    public class SignatureAndGpsTests
    {
        /// <summary>
        /// Only the transaction id and creating device vary; the signer, SVG data, On_Board result
        /// and GPS link G-1 are fixed.
        /// </summary>
        private static SignatureMobilityModel Signed(string transactionId, string device)
        {
            return ("{'TransactionID':'" + transactionId + "','CreatedBy':'" + device + "','CreatedOn':'2024-03-05T09:00:00.000Z','LastUpdatedOn':'2024-03-05T09:00:00.000Z',"
                + "'SignerName':'Bob','SignatureData':'<svg/>','SignatureDataType':'image/svg+xml','SignatureResult':'On_Board','GPSPositionID':0,'GPSPositionLocalLink':'G-1'}")
                .DeserializeJsonToObject<SignatureMobilityModel>();
        }

        [Fact]
        public void SignatureAndPositionFromTheDeviceBecomeServerRecords()
        {
            var signed = Signed("S-1", "F12_D7");

            var signature = new SignatureDomainModel(signed);
            // The FleetNo_Driver identity rule takes the fleet part of the creator, F12, as the
            // resource name.
            var position = new GpsDomainModel(new GpsMobilityModel { Latitude = -36.8, Longitude = 174.7, Altitude = 12, CreatedBy = "F12_D7", dtDevice = "2024-03-05T09:00:00.000Z" }, IdentityRule.Value.FleetNo_Driver);

            // The SVG text is re-encoded as base64 and the data type gains a base64 suffix;
            // HasGpsData is false even though the payload carries a GPS link.
            Assert.Equal(("PHN2Zy8+", "image/svg+xml;base64", false), (signature.SignatureData, signature.SignatureDataType, signature.HasGpsData));
            // The On_Board result is classed as a Deliver signature.
            Assert.Equal((new DateTime(2024, 3, 5, 9, 0, 0), enSignatureType.Deliver), (signature.CreatedOn, SignatureDomainModel.GetSignatureType(signature.SignatureResult)));
            var stored = position.ToRDTO();
            // The stored position is tagged with source MobilePlus and keeps the device time.
            Assert.Equal(("F12", -36.8, 174.7, 12d, "MobilePlus", new DateTime(2024, 3, 5, 9, 0, 0)), (stored.ResourceName, stored.Latitude, stored.Longitude, stored.Altitude.Value, stored.Source, stored.CreatedOn.Value));
            signature.PkId = 40;
            signature.GPSPosition = new GPSPositionDomainModel { PkId = 5 };
            // Server keys are copied back onto the device model, which then no longer counts as a
            // first sync.
            signed.UpdateWithServerData(signature);
            Assert.Equal((40L, 5L, false), (signed.PkID.Value, signed.GPSPositionID.Value, signed.IsFirstSync));
        }

        [Fact]
        public void MapItemsDrawWithDefaultStylesAndDefaultLocationsAreKnown()
        {
            // The null and blank style arguments fall back to the Default icon and the #808080 bar
            // colour.
            var item = new GeospatialMapItemDM(Guid.NewGuid(), Guid.Empty, "J1", "Job", -36.8, 174.7, "late", null, " ").ToDTOForFilteredResponse();
            var auckland = GeospatialDefaultLocations.Auckland;

            Assert.Equal(("Job", -36.8, "Default", "#808080"), (item.EntityType, item.Lat.Value, item.CustomIconName, item.StatusBarColor));
            // IsDefault accepts the coordinates of a known default location and rejects other
            // coordinates.
            Assert.True(GeospatialDefaultLocations.IsDefault(auckland.Latitude.Value, auckland.Longitude.Value));
            Assert.False(GeospatialDefaultLocations.IsDefault(-36.8, 174.7));
        }

        [Fact]
        public void LookupsConfirmOnlyRecordsOfTheSameDeviceAndTransaction()
        {
            var mine = Signed("S-1", "F12_D7");
            var stored = new SignatureDomainModel(mine);
            var request = new SignatureExistLookupRequest(new List<SignatureMobilityModel> { mine, Signed("S-2", "F12_D7") });

            // The stored list holds S-1 from the same device and S-2 from a different device.
            var response = request.ToResponce(new List<SignatureDomainModel> { stored, new SignatureDomainModel(Signed("S-2", "F99")) });
            var gps = new GPSLookupFilter(new List<SignatureMobilityModel> { mine }).ToResponce(new List<GpsDomainModel> { new GpsDomainModel { TransactionId = "G-1", CreatedBy = "F12_D7" } });

            Assert.True(response.Exist(new SignatureExistLookupRequest.LookupRef(mine), out var found));
            Assert.Same(stored, found);
            // S-2 is stored only for another device, so it is not found and the out value is reset
            // to null.
            Assert.False(response.Exist(new SignatureExistLookupRequest.LookupRef("S-2", "F12_D7"), out found));
            Assert.Null(found);
            Assert.False(response.Exist(new SignatureExistLookupRequest.LookupRef("S-3", "F12_D7")));
            // A GPS position matches only when both its transaction id and device match.
            Assert.True(gps.Exist(new GPSLookupFilter.LookupRef("G-1", "F12_D7")));
            Assert.False(gps.Exist(new GPSLookupFilter.LookupRef("G-1", "F99")));
        }
    }
}
