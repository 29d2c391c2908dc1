/*
 * Tests leg behaviour on single stored legs: field setters, sub status and booking updates with
 * extras. It also covers saving with history and job log, copying, mapping to the mobility model,
 * and mobility updates that complete a leg. LoadedLeg builds a loaded leg with chosen custom
 * attributes. DoneOnDevice builds a device message marking that leg done with a given KM. The
 * mobility tests check rated charges written to attributes, refusals from another fleet or on a
 * done leg, and that a transaction id is recorded once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Extras;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Service;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Public.Extras;
using Dallerel.Model.Public.Jobs;
using Dallerel.Model.Public.Legs;
using DalleRel.Model.Job;
using DalleRel.Model.Rating;
using Infrastructure.AppSettings;
using Infrastructure.Helpers;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Jobs
{
    public class LegTests
    {
        [Fact]
        public void A_leg_changes_its_status_place_directions_flags_and_extras_and_saves_them_with_history()
        {
            var stored = JobWorld.Leg(31, 1, enLegType.Transport, enStatusType.BookedPending, "Depot", "Client");
            stored.DispatchGroup = "NORTH";
            // A stored extra with id 8 for the PD type. The booking update below lists PD as
            // inactive, so this row is expected to be removed.
            stored.Extras.Add(new ExtraRDTO { ExtraPkId = 8, ExtraNo = (int)enExtraPublicType.PD });
            var uow = JobWorld.Stored(stored);
            // Source of the service code and unit for the RD extra that the booking update adds.
            uow.Repo<IServiceRepository>().Setup(r => r.GetAll(true)).Returns(new List<ServiceRDTO> { new ServiceRDTO { Code = "RD", Unit = "ea" } });
            // History capture starts before the changes so every row is collected.
            var history = uow.RecordHistory();
            var leg = new LegBaseDomainModel(stored, uow);
            var trace = new Trace("planner");

            // The save below expects DONE to also fill DateCompleted.
            leg.SetStatus(enStatusType.DONE, trace);
            leg.SetLegNo(2, trace);
            leg.SetLegType(enLegType.TransportCompleted, trace);
            leg.SetIsFinal(true, trace);
            // A sub status update on the From side; the save is expected to hold FromStatus 3.
            leg.UpdateSubStatus(LegSubStatusUpdateRequestDTO.enMode.From, LegBaseDomainModel.enSubStatus.Available, trace);
            // RD is active and PD is left inactive. RD is expected to be added against leg 31, and
            // the stored PD extra 8 to be removed.
            var update = new JobBookingRequestDTO { FromName = "Yard", ToName = "Store A", ToAdd1 = "1 Dock Rd", SlotNo = "S1", Extras = new List<ExtrasDTO> { new ExtrasDTO { Type = enExtraPublicType.RD, Active = true }, new ExtrasDTO { Type = enExtraPublicType.PD } } };
            Assert.True(leg.DoBookingUpdate(update, JobWorld.User(enApp.FreightPlus_Courier), trace).OK);
            leg.SaveChanges();

            uow.Repo<ILegRepository>().Verify(r => r.Update(31, It.Is<LegRDTO>(l => l.LegNo == 2 && l.Status == "DONE" && l.DateCompleted != null && l.IsFinal == true && l.FromStatus == 3 && l.FromName == "Yard" && l.ToName == "Store A" && l.SlotNo == "S1")));
            uow.Repo<IJobLogRepository>().Verify(r => r.Add(It.Is<JobLogRDTO>(l => l.LegId == 31 && l.Status == "DONE")));
            uow.Repo<IExtraRepository>().Verify(r => r.Add(It.Is<ExtraRDTO>(e => e.ServiceCode == "RD" && e.LegPkId == 31)));
            uow.Repo<IExtraRepository>().Verify(r => r.Remove(8));
            // Every recorded property name must fall within this set, which lists what these steps
            // may record, including the private _isFinalLeg.
            Assert.Superset(new HashSet<string> { "Status", "DateCompleted", "LegNo", "LegType", "_isFinalLeg", "FromStatus", "Directions", "SlotNo", "Extras" }, new HashSet<string>(history.Select(h => h.PropertyName)));

            // The copy is unsaved and drops the dispatch group, but keeps the leg number and
            // destination changed above.
            LegBaseDomainModel copy = leg.NewCopy(trace);
            Assert.Null(copy.PkId);
            Assert.Null(copy.DispatchGroup);
            Assert.Equal("2 Store A", $"{copy.LegNo} {copy.Directions.ToName}");

            // A departed leg shows as READY on the device. Its stored date and time combine into
            // one completion value that parses back to 14:30.
            var departed = JobWorld.Leg(32, 3, enLegType.Transport, enStatusType.Departed, "Client", "Depot");
            departed.DateCompleted = new DateTime(2026, 3, 2);
            departed.TimeCompleted = "14:30:00";
            LegMobilityModel mobile = new LegDomainModel(departed, uow).ToMM();
            Assert.Equal("READY Depot 32", $"{mobile.Status} {mobile.ToName} {mobile.PkID}");
            Assert.Equal(new DateTime(2026, 3, 2, 14, 30, 0), mobile.DateTimeCompleted.FromDefaultDateTimeStringAsNullable());
        }

        /// <summary>
        /// Each attribute is given as "Name=Value", and a string without '=' throws at a[1]. The
        /// stored row is returned too, so tests can edit what the model loads.
        /// </summary>
        private static (InMemoryUnitOfWork, LegRDTO) LoadedLeg(params string[] attributes)
        {
            var stored = JobWorld.Leg(31, 1, enLegType.Transport, enStatusType.LOADED, "Ward 3", "Home");
            // Same fleet as the user ticket in JobWorld. A mobile update naming another fleet is
            // refused.
            stored.FleetNo = "TRUCK1";
            stored.CustomDataAttributes = attributes.Select(a => a.Split('=')).Select(a => new AttributeRDTO { Name = a[0], Value = a[1] }).ToList();
            return (JobWorld.Stored(stored), stored);
        }

        /// <summary>
        /// Builds the device message from the leg's own mobility model. It then marks the message
        /// done with a completion time and a KM attribute serialised as JSON, keyed by name.
        /// </summary>
        private static LegMobilityModel DoneOnDevice(LegRDTO stored, InMemoryUnitOfWork uow, string km)
        {
            LegMobilityModel mobile = new LegDomainModel(stored, uow).ToMM();
            mobile.Status = "DONE";
            mobile.DateTimeCompleted = "2026-03-02 14:30:00";
            mobile.Attributes = JsonHelper.SerializeObjectToJson(new Dictionary<string, AttributeRDTO> { { "KM", new AttributeRDTO { Name = "KM", Value = km } } });
            return mobile;
        }

        [Fact]
        public void A_mobile_update_to_done_writes_the_km_and_rated_charges_and_one_from_another_fleet_is_refused()
        {
            // Worked charges: flagfall 7.5 plus KM charge 42.5 gives Price2 50.0, which replaces
            // the stored 0. KMCharge and Flagfall are then appended after the stored attributes.
            var (uow, stored) = LoadedLeg("KM=40", "FleetType=hoist", "Category=A", "Price2=0");
            // Item 201 is the same instance the model loads, so the category is set on it
            // directly.
            uow.Repo<IItemRepository>().Object.Get(201).CustomDataAttributes = new List<AttributeRDTO> { new AttributeRDTO { Name = "Category", Value = "A" } };
            var leg = new LegBaseDomainModel(stored, uow);
            var rate = new RateDomainModel(leg, leg.Item, JobWorld.User(enApp.MobilePlus)) { FlagFall = 7.5m, TotalKMCharge = 42.5m };
            LegMobilityModel mobile = DoneOnDevice(stored, uow, "45");

            leg.ResolveMobilityUpdate(mobile, JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, rate);

            // The rate is expected to hold the stored 40 KM, not the device's 45, and to take its
            // transport type from FleetType.
            Assert.Equal("40 hoist", $"{rate.KM} {rate.TptType}");
            Assert.Equal(new DateTime(2026, 3, 2, 14, 30, 0), leg.DateCompleted);
            Assert.Equal(new[] { "KM=45", "FleetType=hoist", "Category=A", "Price2=50.0", "KMCharge=42.5", "Flagfall=7.5" }, leg.ToRDTO().CustomDataAttributes.Select(a => $"{a.Name}={a.Value}"));
            Assert.Contains(leg.ChangesHistory, c => c.PropertyName == "Status" && c.To == "DONE");

            // Resending the same message with another fleet throws, and the message's status comes
            // back as Arrived.
            mobile.FleetNo = "TRUCK9";
            Assert.Throws<InvalidOperationException>(() => leg.ResolveMobilityUpdate(mobile, JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, rate));
            Assert.Equal("Arrived", mobile.Status);
        }

        [Fact]
        public void A_mobile_update_to_done_without_a_rate_prices_the_leg_at_zero()
        {
            var (uow, stored) = LoadedLeg("KM=40", "Price2=12");
            var leg = new LegBaseDomainModel(stored, uow);

            // With no rate, the stored price 12 becomes 0 and no charge attributes are added.
            leg.ResolveMobilityUpdate(DoneOnDevice(stored, uow, "40"), JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, null);

            Assert.Equal(new[] { "KM=40", "Price2=0" }, leg.ToRDTO().CustomDataAttributes.Select(a => $"{a.Name}={a.Value}"));
        }

        [Fact]
        public void A_mobile_update_to_done_adds_the_km_a_leg_stored_without_attributes_lacks()
        {
            var (uow, stored) = LoadedLeg();
            var leg = new LegBaseDomainModel(stored, uow);

            // With no stored attributes, KM 17 is added, and the history shows it coming from
            // "null".
            leg.ResolveMobilityUpdate(DoneOnDevice(stored, uow, "17"), JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, null);

            Assert.Equal(("DONE", "17"), (leg.Status, leg.CustomDataAttributes["KM"].Value));
            Assert.Contains(leg.ChangesHistory, c => c.PropertyName == "KM" && c.From == "null" && c.To == "17");
        }

        [Fact]
        public void A_mobile_update_records_a_new_transaction_id_once()
        {
            var (uow, stored) = LoadedLeg();
            stored.Attributes.Add(new AttributeRDTO { Name = "TransactionID", Value = "T1" });
            var leg = new LegBaseDomainModel(stored, uow);
            LegMobilityModel mobile = new LegDomainModel(stored, uow).ToMM();
            mobile.ClearClientReferences();

            // The same message is applied twice, yet only one TransactionID beyond the stored T1
            // may result.
            leg.ResolveMobilityUpdate(mobile, JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, null);
            leg.ResolveMobilityUpdate(mobile, JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, null);

            // The stored T1 stays first, followed once by the message's id.
            Assert.Equal(new[] { "T1", mobile.TransactionID }, leg.Attributes.Where(a => a.Name == "TransactionID").Select(a => a.Value));
        }

        [Fact]
        public void A_mobile_update_to_a_done_leg_is_refused_and_the_leg_stays_done()
        {
            var (uow, stored) = LoadedLeg();
            // Both the status text and the status record are set to DONE, so the leg loads as
            // done.
            stored.Status = "DONE";
            stored.StatysType = JobWorld.Status(enStatusType.DONE);
            var leg = new LegBaseDomainModel(stored, uow);
            LegMobilityModel mobile = DoneOnDevice(stored, uow, "40");

            Assert.Throws<InvalidOperationException>(() => leg.ResolveMobilityUpdate(mobile, JobWorld.User(enApp.JobPlus_Med), uow.Repo<IStatusRepository>().Object, null));
            // The leg keeps DONE, and as in the other-fleet case the message's status becomes
            // Arrived.
            Assert.Equal(("DONE", "Arrived"), (leg.Status, mobile.Status));
        }
    }
}
