/*
 * Drives an item through the store workflow on an in-memory job world: dropping a transport leg at
 * a store, checking it in, preparing its release and checking it out. It then checks the messages
 * sent, the resulting leg sequence and the job logs. JobWorld.Stored seeds the legs, and the
 * repositories reached through uow.Repo<T>() are Moq mocks. Each test configures them before
 * building ItemDM and verifies them afterwards. The steps must run in this order, because each
 * acts on legs that the previous step created or changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dallerel.Model.Data.Config;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Messages;
using Dallerel.Model.Data.Status;
using DalleRel.Model.Consignee;
using DalleRel.Model.Job;
using Infrastructure.AppSettings;
using Infrastructure.Logging;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Jobs
{
    public class StoreWorkflowTests
    {
        [Fact]
        public void An_item_dropped_at_a_store_is_checked_in_prepared_and_checked_out_with_its_messages_and_logs()
        {
            // Leg 31 carries the item from the depot to the store and leg 32 waits to take it from
            // the store to the client; DropAtStore inserts the store leg between them.
            var uow = JobWorld.Stored(JobWorld.Leg(31, 1, enLegType.Transport, enStatusType.OnBoard, "Depot", "Store A"), JobWorld.Leg(32, 2, enLegType.Transport, enStatusType.BookedPending, "Store A", "Client"));
            // Store tracing is switched on through the config lookup for this run.
            uow.Repo<IConfigRepository>().Setup(r => r.Find("Dispatch", "StoreTracingEnabled")).Returns(new ConfigRDTO { Value = "True" });
            var messages = new List<MessagingServiceMessageRDTO>();
            // Every added message is captured in order, so the test can check the sequence of
            // target apps and references.
            uow.Repo<IMessagingServiceRepository>().Setup(r => r.Add(It.IsAny<MessagingServiceMessageRDTO>())).Callback<MessagingServiceMessageRDTO>(messages.Add);
            var logs = JobWorld.JobLogs(uow);
            var item = new ItemDM(201, uow);
            var trace = new Trace("clerk");
            var logger = new Mock<ILogger>();

            Assert.True(item.DropAtStore(31, trace).OK);
            // DropAtStore created exactly one store leg, and its generated key drives the check-in
            // and the release.
            LegBaseDomainModel storeLeg = item.Legs.Single(l => l.IsStoreLeg);
            Assert.True(item.CheckIntoStore(storeLeg.PkId.Value, 3, JobWorld.User(enApp.StorPlus), new ConsigneeDM(JobWorld.Store, uow)).OK);
            Assert.True(item.PrepareToGetOutOfStore(storeLeg.PkId.Value, trace).OK);
            Assert.True(item.CheckOutOfStore(32, trace, logger.Object).OK);

            Assert.Equal(new[] { "STORE_ARRIVAL", "STORE_RELEASED", "STORE_CHECK_OUT" }, messages.Select(m => m.TargetApp));
            Assert.All(messages, m => Assert.Equal("ACME", m.String2));
            // The arrival message refers to the dropped transport leg 31; the release and
            // check-out messages refer to 301, which the log assertions show is the store leg's
            // key.
            Assert.Equal(new[] { "31", "301", "301" }, messages.Select(m => m.RefNo1));
            // Only legs 1, 2 and 4 remain: the two-place shift logged first moved the onward
            // transport from 2 to 4, and the store leg holds number 2.
            Assert.Equal(new[] { "1 InStore TransportCompleted", "2 InStore ParkedAtStore", "4 InTown Transport" }, item.Legs.OrderBy(l => l.LegNo).Select(l => $"{l.LegNo} {l.Status} {l.LegType}"));
            // The quantity 3 passed to CheckIntoStore is recorded on the store leg.
            Assert.Equal(3, storeLeg.OnBoardQty);
            // The renumbering is logged before any step log, which is why the step logs are read
            // from index 1.
            Assert.StartsWith("Shifting Legs forward [2] space(s) after legNo [2]", logs[0].Notes);
            Assert.Equal(new[] { "31 DropAtStore", "301 CheckIntoStore", "32 PrepareToGetOutOfStore" }, logs.Skip(1).Select(l => $"{l.LegId} {l.Notes}"));
            // Check-out writes an info line that names the store leg's key in brackets.
            logger.Verify(l => l.Info(It.Is<string>(s => s.Contains("[301]"))));
        }

        [Fact]
        public void A_store_check_in_ends_pending_all_done_or_done_with_a_message_without_tracing_and_in_store_on_audit()
        {
            // Runs the manual check-in twice, once with a PendingAllDone status available and once
            // with the status lookup returning null.
            foreach (enStatusType? pending in new enStatusType?[] { enStatusType.PendingAllDone, null })
            {
                var uow = JobWorld.Stored(JobWorld.Leg(41, 1, enLegType.ParkedAtStore, enStatusType.POSTED, "Store A", "Store A"));
                // This lookup chooses the outcome: with a status the leg is only logged as
                // pending; without one the leg is completed and a check-in message is sent.
                uow.Repo<IStatusRepository>().Setup(r => r.FindByStatysType(enStatusType.PendingAllDone)).Returns(pending == null ? null : JobWorld.Status(pending.Value));
                var logs = JobWorld.JobLogs(uow);
                var item = new ItemDM(201, uow);

                // The location text passed here becomes the leg's ToSite and, when a message is
                // sent, its String6.
                Assert.True(item.ResolveStoreManualCheckIn(new ConsigneeDM(JobWorld.Store, uow), 2, "Bay 4", new Trace("clerk")).OK);

                LegBaseDomainModel leg = item.Legs[0];
                Assert.Equal("Bay 4", leg.Directions.ToSite);
                if (pending != null)
                    Assert.Equal(new[] { "PendingAllDone DonePendingEvent" }, logs.Select(l => $"{l.Status} {l.EventType}"));
                else
                {
                    Assert.Equal("DONE", leg.Status);
                    Assert.NotNull(leg.DateCompleted);
                    uow.Repo<IMessagingServiceRepository>().Verify(r => r.Add(It.Is<MessagingServiceMessageRDTO>(m => m.TargetApp == "STORE_CHECK_IN" && m.String6 == "Bay 4" && m.String2 == "ACME")));
                }
            }

            // A fresh world checks ConfirmInStore, which moves the posted store leg to InStore and
            // stores a signature link carrying the leg key 41 and the value 77 passed in.
            var audited = JobWorld.Stored(JobWorld.Leg(41, 1, enLegType.ParkedAtStore, enStatusType.POSTED, "Store A", "Store A"));
            var stored = new ItemDM(201, audited);
            Assert.True(stored.ConfirmInStore(41, new ConsigneeDM(JobWorld.Store, audited), 2, 77, JobWorld.User(enApp.StorPlus)).OK);
            Assert.Equal("InStore", stored.Legs[0].Status);
            audited.Repo<ILegRepository>().Verify(r => r.AddSigantureLink(100, 1, 41, 1, 77, It.IsAny<int>(), "TRUCK1", It.IsAny<DateTime>(), "TRUCK1", It.IsAny<DateTime>()));
        }

        [Fact]
        public void Store_steps_refuse_a_drop_off_at_a_non_store_a_release_without_onward_transport_and_a_repeated_check_out_message()
        {
            // Leg 31 ends at the client, not at a store, and nothing follows leg 51, so it has no
            // onward transport.
            var uow = JobWorld.Stored(JobWorld.Leg(31, 1, enLegType.Transport, enStatusType.OnBoard, "Depot", "Client"), JobWorld.Leg(41, 2, enLegType.ParkedAtStore, enStatusType.InStore, "Store A", "Store A"), JobWorld.Leg(51, 3, enLegType.Transport, enStatusType.BookedPending, "Store A", "Client"));
            // A check-out message for store leg 41 already exists (key 5), so check-out must not
            // add another.
            uow.Repo<IMessagingServiceRepository>().Setup(r => r.Find("STORE_CHECK_OUT", "JP_JE_Store_CheckOut", "41")).Returns(new MessagingServiceMessageRDTO { PkId = 5 });
            var item = new ItemDM(201, uow);
            var trace = new Trace("clerk");
            var logger = new Mock<ILogger>();

            Assert.Equal("Failed to perform drop at store location! To location is not a store!", item.DropAtStore(31, trace).Message);
            Assert.EndsWith("No transport leg is available after check out leg of [51]", item.PrepareToGetOutOfStore(51, trace).Message);
            // Check-out still reports success; the repeat only produces a warning naming the found
            // message key 5.
            Assert.True(item.CheckOutOfStore(51, trace, logger.Object).OK);

            logger.Verify(l => l.Warn(It.Is<string>(s => s.Contains("[5]"))));
            uow.Repo<IMessagingServiceRepository>().Verify(r => r.Add(It.IsAny<MessagingServiceMessageRDTO>()), Times.Never());
        }
    }
}
