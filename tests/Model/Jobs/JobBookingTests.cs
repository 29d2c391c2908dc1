/*
 * Covers booking jobs through the job model: a single booking request, repeated items up to an
 * app-dependent limit, and status changes by user type. It also covers round-tripping a loaded
 * job, validation that refuses before anything is stored, and a manifest request with several
 * items. Ids come from JobWorld's counters, so the first job, item and leg are 100, 201 and 301.
 * Each test checks the model's state and the rows it hands to the mocked repositories.
 */
using System;
using System.Linq;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.Jobs;
using Dallerel.Model.Data.JobType;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Job;
using DalleRel.Model.User;
using Infrastructure.AppSettings;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Jobs
{
    public class JobBookingTests
    {
        /// <summary>
        /// Built new on every call because booking writes the item number and ids back into the
        /// request.
        /// </summary>
        private static JobBookingRequestDTO Request()
        {
            return new JobBookingRequestDTO { Account = "ACME", JobType = "General", JobStatus = "Received", CustRef = "PO-7", Qty = 2, Wgt = 40, FromName = "Depot", ToName = "Client", ItemContextFp = new ItemContextFpDTO { Pallets = 1, ChargeType = "PLT" } };
        }

        [Fact]
        public void A_booking_request_books_a_job_with_its_first_item_and_leg_and_saves_it()
        {
            var uow = JobWorld.Create();
            var request = Request();

            var job = new JobDomainModel(request, JobWorld.User(enApp.FreightPlus_Courier), uow, out Response validation);

            Assert.True(validation.OK, validation.Message);
            Assert.Equal(100, job.PkId);
            Assert.Equal(JobDomainModel.enJobStatus.Received, job.Status);
            // The constructor writes the new item number, item id and leg id back into the
            // request.
            Assert.Equal(1, request.ItemNo);
            Assert.Equal(201, request.ItemPkId);
            Assert.Equal(301, request.LegId);
            Assert.Equal("Client", job.Items.Single().Legs.Single().Directions.ToName);

            job.SaveChanges();
            uow.Repo<IJobRepository>().Verify(r => r.Update(It.Is<JobRDTO>(j => j.PkId == 100 && j.Status == "Received" && j.CustRef == "PO-7")));
            uow.Repo<IItemRepository>().Verify(r => r.Update(201, It.Is<ItemRDTO>(i => i.Qty == 2 && i.ToName == "Client" && i.ContextFp.ChargeType == "PLT")));
            Assert.Equal("ACME", job.ToMM().Account);
        }

        [Fact]
        public void Items_are_limited_to_three_for_courier_and_two_for_tail_lift_jobs()
        {
            // Courier allows three items and tail lift two. The constructor's booking already
            // makes one item, so the loop adds limit - 1 more. For courier, one booked plus two
            // added makes 3, and the fourth is refused.
            foreach (var (app, limit) in new[] { (enApp.FreightPlus_Courier, 3), (enApp.TailLift, 2) })
            {
                var user = JobWorld.User(app);
                var job = new JobDomainModel(Request(), user, JobWorld.Create(), out Response booked);
                for (int i = 1; i < limit; i++)
                    Assert.True(job.SaveItemAndUpdateRequest(Request(), user).OK);

                Response refused = job.SaveItemAndUpdateRequest(Request(), user);

                // The refused item leaves the count at the limit.
                Assert.Equal(limit, job.Items.Count);
                Assert.Equal($"Cannot create more then {limit} items!", refused.Message);
            }
        }

        [Fact]
        public void A_customer_may_not_move_a_job_backwards_and_back_office_drafts_become_new()
        {
            var job = new JobDomainModel(Request(), JobWorld.User(enApp.FreightPlus_Courier), JobWorld.Create(), out Response booked);
            var trace = new Trace("tester");

            // A customer asking for Draft is refused by exception. The same request from back
            // office lands on New rather than Draft, and the change is recorded in the history.
            Assert.Throws<InvalidOperationException>(() => job.SetStatus(JobDomainModel.enJobStatus.Draft, JobWorld.User(enApp.FreightPlus_Courier, enUserType.Customer), trace));
            job.SetStatus(JobDomainModel.enJobStatus.Draft, JobWorld.User(enApp.FreightPlus_Courier), trace);

            Assert.Equal(JobDomainModel.enJobStatus.New, job.Status);
            Assert.Contains(job.ChangesHistory, c => c.PropertyName == "Status");
        }

        [Fact]
        public void A_loaded_job_keeps_its_voyage_direction_and_med_context_through_a_save()
        {
            var uow = JobWorld.Stored();
            // Get(100) returns the same instance on every call, so these edits are what the model
            // loads.
            JobRDTO stored = uow.Repo<IJobRepository>().Object.Get(100);
            stored.VoyageNo = "V-88";
            stored.Direction = "Export";
            stored.ContextMed = new JobContextMedRDTO { Caller = "Ann" };

            var job = new JobDomainModel(100, uow);
            // The status change gives SaveChanges something to write, and the update must still
            // carry the fields loaded earlier.
            job.SetStatus(JobDomainModel.enJobStatus.InProgress, JobWorld.User(enApp.FreightPlus_Courier), new Trace("tester"));
            job.SaveChanges();

            Assert.Equal("Export", job.Direction);
            uow.Repo<IJobRepository>().Verify(r => r.Update(It.Is<JobRDTO>(j => j.VoyageNo == "V-88" && j.Direction == "Export" && j.ContextMed.Caller == "Ann")));
        }

        [Fact]
        public void A_freight_booking_request_without_a_booking_reference_is_refused_before_anything_is_stored()
        {
            var uow = JobWorld.Create();
            // Only this test knows the Booking type. Request supplies a customer reference, but
            // validation still asks for a booking reference.
            uow.Repo<IJobTypeRepository>().Setup(r => r.FindByName("Booking")).Returns(new JobTypeRDTO(2, "Booking", "BookingRequest", null));
            var request = Request();
            request.JobType = "Booking";

            new JobDomainModel(request, JobWorld.User(enApp.FreightPlus_Main), uow, out Response validation);

            Assert.Equal("Booking reference is required!", validation.Message);
            // Refusal happens before Add, so no job row is created.
            uow.Repo<IJobRepository>().Verify(r => r.Add(It.IsAny<JobRDTO>()), Times.Never());
        }

        [Fact]
        public void A_manifest_request_books_a_job_with_an_item_and_leg_for_each_manifest_item()
        {
            var uow = JobWorld.Create();
            // OrderNo is expected to reach the freight context as ConsNo.
            var request = new JobManifestRequestDTO { Account = "ACME", JobType = "General", JobStatus = "New", OrderNo = "C55" };
            for (int i = 1; i <= 2; i++)
                request.JobItems.Add(new JobItemManifestRequestDTO { ItemRefNo = "R" + i, Qty = i, ToName = "Client", DateRequired = new DateTime(2026, 3, 2), ItemContextFp = new ItemContextFpDTO() });

            // Each manifest item becomes an item with one leg, numbered in request order; the leg
            // ids come from the counter, 301 then 302.
            var job = new JobDomainModel(request, new Trace("edi"), JobWorld.User(enApp.FreightPlus_Courier), uow, out Response validation);

            Assert.True(validation.OK, validation.Message);
            Assert.Equal(new[] { "1 R1 301", "2 R2 302" }, job.Items.Select(i => $"{i.ItemNo} {i.RefNo} {i.Legs.Single().PkId}"));
            Assert.Equal("C55", job.ToRDTO().ContextFreight.ConsNo);
        }
    }
}
