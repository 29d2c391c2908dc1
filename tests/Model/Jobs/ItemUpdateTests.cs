/*
 * Drives item-level updates of the job model through four paths: booking, received manifest,
 * mobility and dangerous goods. It checks values on the items and their legs, the job log rows,
 * and what reaches the mocked item and DG repositories. JobWorld supplies the unit of work, and
 * item 201 is always the first item id its counter hands out. The DG tests script successive loads
 * of item 201, so that each UpdateDGsState call sees a chosen set of stored codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Dallerel.Model.Data.DG;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.JobType;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Job;
using Infrastructure.AppSettings;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Jobs
{
    public class ItemUpdateTests
    {
        [Fact]
        public void Booking_manifest_and_mobile_updates_change_the_items_and_their_legs_and_are_saved()
        {
            var uow = JobWorld.Create();
            // Overrides JobWorld's General job type with one carrying a different third value, for
            // this booking flow.
            uow.Repo<IJobTypeRepository>().Setup(r => r.FindByName("General")).Returns(new JobTypeRDTO(1, "General", "BookingRequest", null));
            // Log capture is set up before any update so that every row written later is
            // collected.
            var logs = JobWorld.JobLogs(uow);
            var user = JobWorld.User(enApp.FreightPlus_Courier);
            var request = new JobBookingRequestDTO { Account = "ACME", JobType = "General", JobStatus = "Received", Qty = 2, ToName = "Client", ItemContextFp = new ItemContextFpDTO() };
            var job = new JobDomainModel(request, user, uow, out Response booked);
            // A second item is added so the booking update can be checked across more than one
            // item.
            job.SaveItemAndUpdateRequest(new JobBookingRequestDTO { Qty = 1, ToName = "Client", ItemContextFp = new ItemContextFpDTO() }, user);

            // The original request is changed and resent as the booking update. The assertions
            // below expect every item's leg to take the new receiver and item 1 to take the new
            // quantity.
            request.ToName = "Warehouse";
            request.ToAdd1 = "4 Dock Rd";
            request.Qty = 5;
            Assert.True(job.DoBookingUpdate(request, user).OK);

            Assert.All(job.Items, i => Assert.Equal("Warehouse", i.Legs.Single().Directions.ToName));
            ItemDM item = job.Items[0];
            Assert.Equal(5, item.Qty);

            // The manifest update logs each changed field with its old and new values; width had
            // no earlier value, so its log shows a blank old value. The leg's on-board quantity is
            // expected to follow the new quantity of 6.
            item.UpdateFromManifestRequestItem(new JobItemManifestRequestDTO { Qty = 6, Width = 1.2m, DateRequired = new DateTime(2026, 3, 2), ChargeQty = 6 }, user, new Trace("manifest"));
            Assert.Contains(logs, l => l.Notes == "Qty has been updated by received manifest from 5 to 6");
            Assert.Contains(logs, l => l.Notes == "Width has been updated by received manifest from  to 1.2");
            Assert.Equal(6, item.Legs[0].OnBoardQty);

            // A round trip through the mobility model with only the notes changed, so the update
            // must carry the notes without disturbing other fields.
            JobItemMobilityModel mobile = item.ToMM();
            mobile.Notes = "Call ahead";
            item.ResolveUpdate(mobile, user);
            Assert.Equal("Call ahead", item.Notes);

            item.SaveChanges();
            // The saved row must hold values from all three update paths at once.
            uow.Repo<IItemRepository>().Verify(r => r.Update(201, It.Is<ItemRDTO>(i => i.Qty == 6 && i.Width == 1.2m && i.Notes == "Call ahead" && i.ToName == "Warehouse")));
        }

        [Fact]
        public void A_loaded_item_keeps_its_stored_status_depot_seal_dates_emails_sizes_and_context_through_a_save()
        {
            var uow = JobWorld.Create();
            var detention = new DateTime(2026, 3, 2);
            // Every field here is one the save must write back unchanged, including the nested
            // context.
            uow.Repo<IItemRepository>().Setup(r => r.Get(201)).Returns(new ItemRDTO
            {
                PkId = 201, JobId = 100, ItemNo = 1, Status = "Started", DehireDepot = "D1", SealNo = "S9", DetentionDate = detention,
                RecipientEmail = "a@b.nz", Width = 1.2m, ContextFp = new ItemContextFpRDTO { Pallets = 2, ChargeType = "PLT" }
            });

            new ItemDM(201, uow).SaveChanges();

            uow.Repo<IItemRepository>().Verify(r => r.Update(201, It.Is<ItemRDTO>(i => i.Status == "Started" && i.DehireDepot == "D1" && i.SealNo == "S9"
                && i.DetentionDate == detention && i.RecipientEmail == "a@b.nz" && i.Width == 1.2m && i.ContextFp.Pallets == 2 && i.ContextFp.ChargeType == "PLT")));
        }

        [Fact]
        public void Dangerous_goods_state_removes_dropped_codes_adds_new_ones_and_reloads()
        {
            var uow = JobWorld.Create();
            var dgs = uow.Repo<IDGRepository>();
            dgs.Setup(r => r.FindAll(It.IsAny<Expression<Func<DGTypeRDTO, bool>>>())).Returns(new List<DGTypeRDTO> { new DGTypeRDTO { Code = "1993", Class = "3" } });
            // Builds item 201 as stored with a single DG record of the given record id and code.
            Func<long, string, ItemRDTO> stored = (pkId, code) => new ItemRDTO { PkId = 201, JobId = 100, ItemNo = 1, Dgs = new List<DGRecordRDTO> { new DGRecordRDTO { PkId = pkId, Code = code } } };
            // Loads happen in this order: construction sees code 1203 (record 9), and the reload
            // after the first update sees 1993 (record 10). The second update's reload sees 1993
            // again, so the second update finds nothing to add or remove, which the Times.Once
            // checks rely on.
            uow.Repo<IItemRepository>().SetupSequence(r => r.Get(201)).Returns(stored(9, "1203")).Returns(stored(10, "1993")).Returns(stored(10, "1993"));
            var item = new ItemDM(201, uow);

            item.UpdateDGsState(new List<string> { "1993" }, JobWorld.User(enApp.FreightPlus_Courier));
            item.UpdateDGsState(new List<string> { "1993" }, JobWorld.User(enApp.FreightPlus_Courier));

            // Removal takes the DG record id, not the item id. Addition takes job 100, item no 1,
            // the code and the class found by FindAll.
            dgs.Verify(r => r.RemoveFromItem(9), Times.Once());
            dgs.Verify(r => r.AddToItem(100, 1, "1993", "3"), Times.Once());
        }

        [Fact]
        public void A_newly_booked_item_takes_its_first_dangerous_goods_codes()
        {
            var uow = JobWorld.Create();
            uow.Repo<IDGRepository>().Setup(r => r.FindAll(It.IsAny<Expression<Func<DGTypeRDTO, bool>>>())).Returns(new List<DGTypeRDTO> { new DGTypeRDTO { Code = "1993", Class = "3" } });
            // The reload after adding returns the item with the new 1993 record.
            uow.Repo<IItemRepository>().Setup(r => r.Get(201)).Returns(new ItemRDTO { PkId = 201, Dgs = new List<DGRecordRDTO> { new DGRecordRDTO { PkId = 10, Code = "1993" } } });
            var request = new JobBookingRequestDTO { Account = "ACME", JobType = "General", JobStatus = "Received", Qty = 1, ItemContextFp = new ItemContextFpDTO() };
            // A fresh booking creates the item with no DG records, so 1993 is new to it.
            ItemDM item = new JobDomainModel(request, JobWorld.User(enApp.FreightPlus_Courier), uow, out Response booked).Items.Single();

            Assert.True(item.UpdateDGsState(new List<string> { "1993" }, JobWorld.User(enApp.FreightPlus_Courier)).OK);

            uow.Repo<IDGRepository>().Verify(r => r.AddToItem(100, 1, "1993", "3"), Times.Once());
        }
    }
}
