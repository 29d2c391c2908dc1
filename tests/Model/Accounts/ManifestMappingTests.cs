/*
 * Checks ManifestDomainModel's carrier matching and running measurement totals, and the two-way
 * mapping between the consignment, item and leg domain models and the mobility DTOs exchanged with
 * devices. FromDevice imitates a device payload: it serialises an anonymous object to JSON and
 * reads it back with Json.NET, so string fields go through the same parsing as real input. The
 * last test shows device values that cannot be read falling back to defaults instead of raising
 * errors.
 */
using System;
using System.Linq;
using Dallerel.Model.Data.Attribute;
using DalleRel.Model._Common;
using DalleRel.Model.Manifest;
using Moq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Model.Accounts
{
    public class ManifestMappingTests
    {
        /// <summary>
        /// This is the same UTC instant as the ISO timestamp strings in the payloads below, so
        /// values parsed from them compare equal to it.
        /// </summary>
        private static readonly DateTime Stamp = new DateTime(2024, 3, 5, 1, 2, 3, DateTimeKind.Utc);

        /// <summary>
        /// The last argument gives the starting totals as weight 10, cubic 1 and quantity 2, as the
        /// worked totals in the tests below show.
        /// </summary>
        private static ManifestDomainModel Manifest(string driver = "D1") =>
            new ManifestDomainModel(7, "M7", "AKL", "WLG", "F10", "TR1", driver, "R1", 50m, false, new Measurement(10m, 1m, 2m));

        /// <summary>
        /// Going through JSON text makes every property pass through the DTO's own converters, as a
        /// device message would.
        /// </summary>
        private static T FromDevice<T>(object values) => JsonConvert.DeserializeObject<T>(JObject.FromObject(values).ToString());

        [Fact]
        public void ManifestAcceptsItsOwnCarrierAndKeepsRunningTotals()
        {
            var manifest = Manifest();

            // Lowercase inputs still match, so the comparison ignores case; on success the message
            // is "Ok".
            Assert.True(manifest.IsValidCarrier("f10", "d1", "tr1", out string message));
            Assert.Equal("Ok", message);

            manifest.AddMeasurements(new Measurement(2.345m, 0.5m, 1m), "ann");
            manifest.SubstructMeasurements(new Measurement(1m, null, null), "bob");
            var dto = manifest.ToDTOForFilteredResponse();

            // Weight is 10 + 2.345 − 1 = 11.345, shown as 11.34. Cubic is 1 + 0.5 and quantity 2 +
            // 1, because a null part of a Measurement leaves that total unchanged.
            Assert.Equal(new decimal?[] { 11.34m, 1.5m, 3m }, new[] { dto.Weight, dto.Cubic, dto.Qty });
            // LastUpdatedBy follows the user of the most recent change.
            Assert.Equal("bob", manifest.LastUpdatedBy);
        }

        [Fact]
        public void AMissingMeasureLeavesTheRunningTotals()
        {
            var manifest = Manifest();

            // Members the mock leaves unset return Moq defaults and do not move the totals: weight
            // becomes 10 + 2 = 12, cubic stays 1, and quantity becomes 2 − 1 = 1.
            manifest.AddMeasurements(Mock.Of<IMeasurement>(m => m.Weight == 2m), "ann");
            manifest.SubstructMeasurements(Mock.Of<IMeasurement>(m => m.Qty == 1m), "bob");
            var dto = manifest.ToDTOForFilteredResponse();

            Assert.Equal(new decimal?[] { 12m, 1m, 1m }, new[] { dto.Weight, dto.Cubic, dto.Qty });
        }

        [Fact]
        public void CarrierCheckStopsAtTheFirstMismatchAndABlankFieldAcceptsAny()
        {
            // A blank driver on the manifest accepts any driver.
            var manifest = Manifest(driver: " ");

            Assert.True(manifest.IsValidCarrier("F10", "anyone", "TR1", out string message));
            // Both fleet and trailer differ, but the message names only the fleet, so the check
            // stops at the fleet.
            Assert.False(manifest.IsValidCarrier("F11", "anyone", "TR2", out message));
            Assert.Equal("Manifest [M7] already has assigned fleet [F10], different to provided fleet [F11]!", message);
            Assert.False(manifest.IsValidCarrier("F10", "anyone", "TR2", out message));
            Assert.Equal("Manifest [M7] already has assigned trailer [TR1], different to provided trailer [TR2]!", message);
        }

        [Fact]
        public void ConsignmentItemAndLegMapBetweenDeviceAndDomain()
        {
            var consignment = new ConsignmentDomainModel(FromDevice<ConsignmentMobilityDTO>(new
            {
                PkID = 4, TransactionID = "tx-c", ConsNote = "CN4", ConsDate = "2024-03-05T01:02:03.000Z",
                CreatedBy = "ann", CreatedOn = "2024-03-05T01:02:03.000Z", LastUpdatedBy = "bob", LastUpdatedOn = "2024-03-05T01:02:03.000Z"
            }));
            // The device's TransactionID becomes the only attribute, linked to consignment 4 and
            // stamped with the updater "bob".
            var link = consignment.Attributes.Single();
            Assert.Equal(new object[] { 4L, "CN4", Stamp, "tx-c", 4L, "bob" },
                new object[] { consignment.ConsignmentID, consignment.ConsNote, consignment.ConsDate, link.Value, link.ConsignmentID, link.LastUpdatedBy });

            var item = new ConsignmentItemDomainModel
            {
                ConsignmentItemID = 40, ConsignmentID = 4, ConsignmentItemLineNumber = 5, Quantity = 2, DangerousGoods = true,
                CreatedBy = "ann", CreatedOn = Stamp, LastUpdatedBy = "bob", LastUpdatedOn = Stamp
            };
            // Going to the device, the line number is padded to three digits and the boolean is
            // sent as "1".
            var mobileItem = new ConsignmentItemMobilityDTO(item);
            Assert.Equal(new[] { "005", "1" }, new[] { mobileItem.ConsignmentItemLineNumber, mobileItem.DangerousGoods });
            var itemBack = new ConsignmentItemDomainModel(mobileItem);
            // Coming back, PkID is the id as text, the ids are longs, and a single attribute of
            // type Custom is attached.
            Assert.Equal(new object[] { "40", 40L, 4L, 5, 2m, true, Stamp, Stamp, enAttributeType.Custom },
                new object[] { itemBack.PkID, itemBack.ConsignmentItemID, itemBack.ConsignmentID, itemBack.ConsignmentItemLineNumber, itemBack.Quantity,
                    itemBack.DangerousGoods, itemBack.CreatedOn, itemBack.LastUpdatedOn, itemBack.Attributes.Single().AttributeType });

            var leg = new ConsignmentItemLegDomainModel
            {
                ConsignmentItemLegID = 9, ConsignmentItemID = 40, MftNo = "M7", Status = "LOADED", DateRequired = new DateTime(2024, 3, 5, 14, 30, 0),
                CreatedBy = "ann", CreatedOn = Stamp, LastUpdatedBy = "bob", LastUpdatedOn = Stamp
            };
            // DateParseHandling.None keeps dates as raw text, so the format sent to the device can
            // be checked.
            var sent = JsonConvert.DeserializeObject<JObject>(new ConsignmentItemLegMobilityDTO(leg).ToJSON(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            // RequiredDate goes out as "yyyy-MM-dd HH:mm:ss".
            Assert.Equal("2024-03-05 14:30:00", (string)sent["RequiredDate"]);
            sent["TransactionID"] = "tx-l";
            // This imitates a device reply: the text "null" for SignatureID is read back as a real
            // null.
            sent["SignatureID"] = "null";
            var legBack = new ConsignmentItemLegDomainModel(sent.ToObject<ConsignmentItemLegMobilityDTO>());
            // The required date survives the text round trip because it has no fractional seconds.
            Assert.Equal(new object[] { 9L, 40L, "M7", "LOADED", leg.DateRequired, Stamp, null, "tx-l" },
                new object[] { legBack.ConsignmentItemLegID, legBack.ConsignmentItemID, legBack.MftNo, legBack.Status, legBack.DateRequired,
                    legBack.CreatedOn, legBack.SignatureID, legBack.Attributes.Single().Value });

            var manifest = new ManifestMDTO();
            // SetDate keeps only the date part, formatted as "yyyy-MM-dd".
            manifest.SetDate(new DateTime(2024, 3, 5, 14, 30, 0));
            Assert.Equal("2024-03-05", manifest.Date);
        }

        [Fact]
        public void DeviceValuesWithoutAMeaningFallBackToDefaults()
        {
            var item = new ConsignmentItemDomainModel(FromDevice<ConsignmentItemMobilityDTO>(new
            {
                PkID = 41, DangerousGoods = "Y", CreatedOn = "2024-03-05T01:02:03.000Z", LastUpdatedOn = "2024-03-05T01:02:03.000Z"
            }));
            // "Y" is not read as true, and ids, line number and quantity missing from the payload
            // default to zero.
            Assert.Equal(new object[] { 0L, 0, 0m, false }, new object[] { item.ConsignmentID, item.ConsignmentItemLineNumber, item.Quantity, item.DangerousGoods });

            var leg = new ConsignmentItemLegDomainModel(FromDevice<ConsignmentItemLegMobilityDTO>(new
            {
                RequiredDate = "05/03/2024", CreatedOn = "2024-03-05T01:02:03.000Z", LastUpdatedOn = "2024-03-05T01:02:03.000Z"
            }));
            // A RequiredDate that is not in the expected format leaves DateRequired null, and
            // without a TransactionID no attribute is created.
            Assert.Equal(new object[] { 0L, 0L, false, null, 0 },
                new object[] { leg.ConsignmentItemLegID, leg.ConsignmentItemID, leg.IsDamaged, leg.DateRequired, leg.Attributes.Count });

            var consignment = new ConsignmentDomainModel(FromDevice<ConsignmentMobilityDTO>(new
            {
                PkID = 4, ConsDate = "", CreatedOn = "2024-03-05T01:02:03.000Z", LastUpdatedOn = "2024-03-05T01:02:03.000Z"
            }));
            // An empty ConsDate gives null rather than an error.
            Assert.Null(consignment.ConsDate);
        }
    }
}
