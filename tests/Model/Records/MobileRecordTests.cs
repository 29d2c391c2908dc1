/*
 * Checks how records from the mobile device become server domain models and stored records. The
 * cases are the encrypted ticket on controller parameters, job logs with device time, job
 * requests, barcode scans, packets and their metadata, status stages, device info, medical context
 * and log records. Each test builds a mobility model, often stamped with a device Trace, then
 * converts it and compares the mapped fields.
 */
using System;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Public.DeviceInfo;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model._Base;
using DalleRel.Model.API;
using DalleRel.Model.Barcode;
using DalleRel.Model.Device;
using DalleRel.Model.Job;
using DalleRel.Model.Logging;
using DalleRel.Model.Lookup;
using DalleRel.Model.Packet;
using DalleRel.Model.User;
using Infrastructure.Helpers;
using Infrastructure.Security;
using Infrastructure.Traceability;
using Xunit;

namespace Tests.Model.Records
{
    public class MobileRecordTests
    {
        [Fact]
        public void ActionParameterCarriesTheTicketAsEncryptedJson()
        {
            // The parameter serialises the clerk's ticket to JSON and encrypts it, so decrypting
            // and deserialising gives back the same identity and role.
            var parameter = new ControllerActionParameterModel("42", LabelTests.Clerk());

            var ticket = Encryption.Decrypt(parameter.UserTicket).DeserializeJsonToObject<UserTicketDomainModel>();

            // The identity must not appear in plain text inside the encrypted value.
            Assert.DoesNotContain("ACME", parameter.UserTicket);
            Assert.Equal(("ACME", "Clerk", "FreightPlus_Main", "42"), (ticket.ResolveIdentity(), ticket.UserRole, ticket.App, parameter.Values[0]));
        }

        [Fact]
        public void JobLogFromTheDeviceKeepsTheDeviceTimeAndZoneAndCapsNotes()
        {
            // The device time text ends with a zone suffix, and the notes are longer than the 2000
            // characters kept.
            var fromDevice = new JobLogMobilityModel { LegID = 3, Status = "DONE", DeviceDateTime = "2024-03-05 14:30:00 GMT+13:00", Notes = new string('n', 2500) };
            // The trace's user name is what ends up in the log's Truck field.
            fromDevice.SetTrace(new Trace("F12_D7"));

            // Of the numbers passed, 20 becomes JobId and 9 becomes GpsId on the record.
            var log = new JobLogDM(fromDevice, 20, 1, 9).ToRDTO();
            // A bare clock time cannot be read as a full date and zone, so both local time fields
            // stay null.
            fromDevice.DeviceDateTime = "14:30";
            var unread = new JobLogDM(fromDevice, 20, 1, null);

            // The clock time is kept as the local event time, and the zone suffix is stored
            // separately.
            Assert.Equal((new DateTime(2024, 3, 5, 14, 30, 0), "GMT+13:00"), (log.EventLocalTime.Value, log.EventLocalTimeZone));
            Assert.Equal((20L, 3L, 2000, "F12_D7", 9L), (log.JobId.Value, log.LegId.Value, log.Notes.Length, log.Truck, log.GpsId.Value));
            Assert.Equal((null, null), (unread.EventLocalTime, unread.EventLocalTimeZone));
        }

        [Fact]
        public void AStoredJobLogKeepsItsLegItemAndEventWhenMappedBack()
        {
            var stored = new JobLogRDTO { PkId = 4, JobId = 20, LegId = 3, LegNo = 2, ItemNo = 1, EventType = "WharfInspection", EventTypeData = "gate 4", Status = "DONE" };

            var back = new JobLogDM(stored).ToRDTO();

            Assert.Equal((2, 1, "WharfInspection", "gate 4", "DONE"), (back.LegNo.Value, back.ItemNo.Value, back.EventType, back.EventTypeData, back.Status));
        }

        [Fact]
        public void RequestFromTheDeviceIsRejectedThenApproved()
        {
            // A pending request of type MT for leg 6.
            var fromDevice = new JobRequestMM { LegPkID = 6, RequestType = enJobRequestType.MT, State = enRequestState.Pending };
            fromDevice.SetTrace(new Trace("F12_D7"));
            var request = new JobRequestDM(fromDevice);

            request.Reject("no access");
            Assert.Equal((enRequestState.Rejected, "no access", 6L), (request.State, request.StateDetails, request.LegPkId));
            // Approving changes only the state and keeps the earlier rejection details.
            request.Approve();
            Assert.Equal((enRequestState.Approved, "no access"), (request.State, request.StateDetails));
        }

        [Fact]
        public void ScansAndPacketsFromTheDeviceBecomeServerRecords()
        {
            // Both payloads share the same created and updated stamps, so the bad one differs only
            // in its item number.
            const string stamps = "'CreatedOn':'2024-03-05T09:00:00.000Z','LastUpdatedOn':'2024-03-05T09:00:00.000Z'";
            var gps = Guid.NewGuid();
            // The item number arrives as text and the GPS link as a GUID string.
            var scan = ("{'ItemNo':'12','Barcode':'J1-1','GPSPositionLocalLink':'" + gps + "'," + stamps + "}").DeserializeJsonToObject<BarcodeScanEventMobilityModel>();
            var badItem = ("{'ItemNo':'twelve'," + stamps + "}").DeserializeJsonToObject<BarcodeScanEventMobilityModel>();

            var scanned = new BarcodeScanEventDomainModel(scan);
            var packet = new PacketDM(new PacketMobilityModel { MetadataUUID = gps, PacketNumber = 2, Data = "QUJD" });

            Assert.Equal((12, gps, "J1-1"), (scanned.ItemNo.Value, scanned.GPSGUID.Value, scanned.Barcode));
            // A non-numeric item number makes the conversion throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new BarcodeScanEventDomainModel(badItem));
            // A packet not yet saved has Id 0.
            Assert.Equal((0L, gps, 2, "QUJD"), (packet.Id, packet.MetadataUUID, packet.PacketNumber, packet.Data));
            // The direction is flipped: In reported by the device becomes Out on the server, and
            // the reverse.
            Assert.Equal(enPacketDirectionType.Out, new PacketsMetadataDM(new PacketsMetadataMobilityModel { UUID = gps, PacketsDirection = enPacketDirectionType.In }).PacketDirection);
            Assert.Equal(enPacketDirectionType.In, new PacketsMetadataDM(new PacketsMetadataMobilityModel { UUID = gps, PacketsDirection = enPacketDirectionType.Out }).PacketDirection);
        }

        [Fact]
        public void StatusStageComesFromItsAttributesAndDoneLeavesTheDevice()
        {
            // The lower-case start attribute still yields stage Start.
            var status = new StatusRDTO { PkId = 2, Name = "Loaded", Type = enStatusType.LOADED, Attributes = new[] { new AttributeRDTO { Value = "DriverWait" }, new AttributeRDTO { Value = "start" } } };
            var started = new StatusMM(status);
            // The same RDTO gets new attributes; the StatusMM built above keeps the values it
            // already took.
            status.Attributes = new[] { new AttributeRDTO { Value = "Done" } };
            var done = new StatusMM(status);

            Assert.Equal(("Start", false, "LOADED"), (started.Stage, started.IsDisposable, started.Enum));
            // A Done attribute gives stage Other and marks the status as disposable on the device.
            Assert.Equal(("Other", true), (done.Stage, done.IsDisposable));
        }

        [Fact]
        public void DeviceMedicalContextAndLogMapToTheirRecords()
        {
            // The cordova field becomes Shell.
            var device = new DeviceInfoDM(new DeviceInfoDTO { cordova = "Cordova", serial = "S1", model = "TC52" });
            var medical = new JobMedContext(new JobContextMedDTO { Caller = "Ward 3", WaitAndReturn = true }).ToRDTO();
            var log = new LogDM { LogType = enLogType.StoreCheckin, LogObject = enDomaiModels.CarStoreRecord }.ToRDTO();

            Assert.Equal(("Cordova", "S1", "TC52"), (device.Shell, device.Serial, device.Model));
            Assert.Equal(("Ward 3", true), (medical.Caller, medical.WaitAndReturn));
            // StoreCheckin is stored as the short value 1000 and the log object as its enum name;
            // an unsaved log has PkId 0.
            Assert.Equal((0, (short)1000, "CarStoreRecord"), (log.PkId.Value, log.LogType, log.LogObject));
        }
    }
}
