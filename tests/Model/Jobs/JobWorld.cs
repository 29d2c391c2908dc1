/*
 * Builds the mocked unit of work shared by the job tests. Create wires status lookups derived from
 * enStatusType, the General job type, and counters that hand out job 100, items from 201 and legs
 * from 301. Stored layers a saved job, item and store on top, and tests add or override setups
 * afterwards. Status and Leg build rows directly, and User yields an authenticated ticket for a
 * given app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Config;
using Dallerel.Model.Data.Consignee;
using Dallerel.Model.Data.DG;
using Dallerel.Model.Data.Extras;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Jobs;
using Dallerel.Model.Data.JobType;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Data.Store;
using DalleRel.Model.User;
using Infrastructure.AppSettings;
using Moq;

namespace Tests.Model.Jobs
{
    /// <summary>
    /// A unit of work whose repositories hold one job (100) with whatever items and legs a test
    /// books or loads, each status named after its type, and a logged-in user ticket.
    /// </summary>
    internal static class JobWorld
    {
        public static InMemoryUnitOfWork Create()
        {
            var uow = new InMemoryUnitOfWork();
            // Both lookups build a fresh status from the enum; a name that is not an enum member
            // makes Enum.Parse throw.
            uow.Repo<IStatusRepository>().Setup(r => r.GetByStatysType(It.IsAny<enStatusType>())).Returns((enStatusType t) => Status(t));
            uow.Repo<IStatusRepository>().Setup(r => r.Get(It.IsAny<string>())).Returns((string n) => Status((enStatusType)Enum.Parse(typeof(enStatusType), n)));
            uow.Repo<IJobTypeRepository>().Setup(r => r.FindByName("General")).Returns(new JobTypeRDTO(1, "General", "General", null));
            uow.Repo<IJobRepository>().Setup(r => r.Add(It.IsAny<JobRDTO>())).Returns(100);
            uow.Repo<IItemRepository>().Setup(r => r.FindAllForJobId(100)).Returns(new List<ItemRDTO>());
            // The counters live in the closures below and start over for each unit of work.
            // Pre-increment makes the first ids 201 and 301.
            long itemIds = 200, legIds = 300;
            uow.Repo<IItemRepository>().Setup(r => r.Add(It.IsAny<ItemRDTO>())).Returns(() => ++itemIds);
            // Returns a new empty list per call, so nothing added by one caller is seen by
            // another.
            uow.Repo<ILegRepository>().Setup(r => r.GetItemLegs(It.IsAny<long>())).Returns(() => new List<LegRDTO>());
            uow.Repo<ILegRepository>().Setup(r => r.AddAndSave(It.IsAny<LegRDTO>())).Returns(() => ++legIds);
            return uow;
        }

        /// <summary>
        /// Job 100 (ACME) stored with item 201 (item no 1) and the given legs, and "Store A" (50)
        /// as a store whose accept dispatch group is STORE.
        /// </summary>
        public static InMemoryUnitOfWork Stored(params LegRDTO[] legs)
        {
            var uow = Create();
            // These setups are made after Create and are more specific, so they take over from
            // Create's for job 100 and item 201; Moq uses the latest matching setup.
            uow.Repo<IJobRepository>().Setup(r => r.Get(100)).Returns(new JobRDTO { PkId = 100, Account = "ACME", CustRef = "PO-7", Status = "Received", JobType = new JobTypeRDTO(1, "General", "General", null), CreatedBy = "booker" });
            var item = new ItemRDTO { PkId = 201, JobId = 100, ItemNo = 1, RefNo = "R1", Dgs = new List<DGRecordRDTO>(), CreatedBy = "booker" };
            uow.Repo<IItemRepository>().Setup(r => r.Get(201)).Returns(item);
            uow.Repo<IItemRepository>().Setup(r => r.FindAllForJobId(100)).Returns(new List<ItemRDTO> { item });
            // The list is made once here, so every GetItemLegs(201) call returns the same instance
            // and tests can edit it afterwards.
            uow.Repo<ILegRepository>().Setup(r => r.GetItemLegs(201)).Returns(legs.ToList());
            // Store is read once per setup, so these two calls return different objects with the
            // same values.
            uow.Repo<IStoreRepository>().Setup(r => r.FindCarStoreByName("Store A")).Returns(Store);
            uow.Repo<IConsigneeRepository>().Setup(r => r.Get(50)).Returns(Store);
            uow.Repo<IConfigRepository>().Setup(r => r.Find("Dispatch", "StoreAccept")).Returns(new ConfigRDTO { Value = "STORE" });
            return uow;
        }

        /// <summary>
        /// The job log rows the models write through the unit of work, in order.
        /// </summary>
        public static List<JobLogRDTO> JobLogs(InMemoryUnitOfWork uow)
        {
            var logs = new List<JobLogRDTO>();
            uow.Repo<IJobLogRepository>().Setup(r => r.Add(It.IsAny<JobLogRDTO>())).Callback<JobLogRDTO>(logs.Add);
            return logs;
        }

        /// <summary>
        /// Gives a new object on every access.
        /// </summary>
        public static StoreRDTO Store => new StoreRDTO { PkId = 50, Name = "Store A" };

        public static LegRDTO Leg(long pkId, int legNo, enLegType type, enStatusType status, string from, string to)
        {
            // The status text and the status record are built from the same enum value so they
            // agree; callers may set either one apart afterwards.
            return new LegRDTO { PkId = pkId, JobId = 100, ItemId = 201, ItemNo = 1, LegNo = legNo, LegType = type, Status = status.ToString(), StatysType = Status(status), FromName = from, ToName = to, Attributes = new List<AttributeRDTO>(), Extras = new List<ExtraRDTO>(), CreatedBy = "booker" };
        }

        public static StatusRDTO Status(enStatusType type)
        {
            // Sequence follows the enum's order. Revoking counts as dispatched alongside
            // DISPATCHED, and only DONE counts as done.
            return new StatusRDTO { Name = type.ToString(), Type = type, Sequence = (int)type, IsDone = type == enStatusType.DONE, IsDispatched = type == enStatusType.DISPATCHED || type == enStatusType.Revoking };
        }

        public static IUserContextDM User(enApp app, enUserType type = enUserType.BackOffice)
        {
            // Back office unless told otherwise; the user type is stored by name.
            var ticket = new UserTicketDomainModel(app, enDomain.NPT, enDBAccount.DalleRel) { UserType = type.ToString() };
            // TRUCK1 is also the fleet that LegTests gives its loaded leg.
            ticket.Authenticate("TRUCK1", "Driver");
            return ticket;
        }
    }
}
