/*
 * Exercises the job model's fleet and manifest command against stored job 100, whose single
 * transport leg 31 belongs to item 201. Each test builds a fresh unit of work with World, which
 * can place the leg on manifest 9 with fleet TRUCK7. Requests go through Command or straight to
 * ResolveFleetAndManifesAssignCommand. Outcomes are read from the returned ServiceResponse and
 * from calls recorded on the mocked manifest repository. Manifest totals are checked against the
 * legs that FindaAllForManifest reports.
 */
using System;
using System.Collections.Generic;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Manifest;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Job;
using Infrastructure.AppSettings;
using Moq;
using Xunit;
using Action = Dallerel.Model.Public.Jobs.JobFleetAndManifesAssignCommandRequestDTO.ActionType;

namespace Tests.Model.Jobs
{
    public class FleetAndManifestTests
    {
        /// <summary>
        /// Manifest lookup handed to every command. Only id 9 resolves, to the same number,
        /// reference and carrier TRUCK7 that World's repository returns; any other id yields null.
        /// </summary>
        private static readonly Func<int, IManifestSimpleRDTO> Manifests = id => id == 9 ? new ManifestRDTO { PkId = 9, MftNo = "M9", Carrier = "TRUCK7" } : null;

        /// <summary>
        /// A fleet argument also puts the leg on manifest 9, so a null fleet means a leg with
        /// neither. onManifest lists the legs the manifest already holds when its totals are
        /// recomputed.
        /// </summary>
        private static InMemoryUnitOfWork World(enStatusType status, string fleet = null, params LegRDTO[] onManifest)
        {
            var leg = JobWorld.Leg(31, 1, enLegType.Transport, status, "Depot", "Client");
            leg.FleetNo = fleet;
            leg.MftNo = fleet == null ? (int?)null : 9;
            // These sizes are what leg 31 adds to the manifest totals, for example the 1.5 cubic
            // verified after the first assignment.
            leg.Cubic = 1.5m;
            leg.Weight = 20;
            leg.Qty = 2;
            var uow = JobWorld.Stored(leg);
            uow.Repo<IManifestRepository>().Setup(r => r.Get(9)).Returns(new ManifestRDTO { PkId = 9, MftNo = "M9", Carrier = "TRUCK7" });
            // The factory form builds a new list on every call, so one command cannot alter the
            // set another command sees.
            uow.Repo<ILegRepository>().Setup(r => r.FindaAllForManifest(9)).Returns(() => new List<LegRDTO>(onManifest));
            return uow;
        }

        /// <summary>
        /// Each call loads job 100 afresh from the unit of work, so commands sent this way share
        /// stored data but no in-memory state.
        /// </summary>
        private static ServiceResponse<LegRDTO> Command(InMemoryUnitOfWork uow, Action type, string fleet = null, int? manifest = null, bool unassignManifest = false)
        {
            var request = new JobFleetAndManifesAssignCommandRequestDTO { Type = type, Fleet = fleet, ManifestId = manifest, ManifestUnassign = unassignManifest };
            return new JobDomainModel(100, uow).ResolveFleetAndManifesAssignCommand(request, 1, 1, JobWorld.User(enApp.FreightPlus_Main), Manifests);
        }

        [Fact]
        public void A_leg_is_assigned_to_a_manifest_and_its_fleet_then_dispatched_and_later_revoked()
        {
            var uow = World(enStatusType.BookedPending);
            var job = new JobDomainModel(100, uow);
            var user = JobWorld.User(enApp.FreightPlus_Main);

            // Both commands go to the same job instance, so the dispatch acts on the fleet,
            // manifest and driver that the assignment has just set.
            ServiceResponse<LegRDTO> assigned = job.ResolveFleetAndManifesAssignCommand(new JobFleetAndManifesAssignCommandRequestDTO { Type = Action.Assign, Fleet = "TRUCK7", ManifestId = 9, Driver = "D1" }, 1, 1, user, Manifests);
            ServiceResponse<LegRDTO> dispatched = job.ResolveFleetAndManifesAssignCommand(new JobFleetAndManifesAssignCommandRequestDTO { Type = Action.Dispatch }, 1, 1, user, Manifests);

            Assert.True(assigned.OK && dispatched.OK, assigned.Message + dispatched.Message);
            Assert.Equal("TRUCK7 9 M9 D1 DISPATCHED", $"{dispatched.Data.FleetNo} {dispatched.Data.MftNo} {dispatched.Data.MftRef} {dispatched.Data.Driver} {dispatched.Data.Status}");
            // No legs were on the manifest beforehand, so its cubic is leg 31's own 1.5.
            uow.Repo<IManifestRepository>().Verify(r => r.Update(9, It.Is<ManifestRDTO>(m => m.Cubic == 1.5m)));

            // Revoke runs on a separate world where the leg is already dispatched to TRUCK7.
            ServiceResponse<LegRDTO> revoked = Command(World(enStatusType.DISPATCHED, "TRUCK7"), Action.Revoke);
            Assert.Equal("Revoking", revoked.Data.Status);
        }

        [Fact]
        public void Fleet_and_manifest_commands_refuse_a_fleet_other_than_the_carrier_a_change_or_redispatch_while_dispatched_and_revoking_an_undispatched_leg()
        {
            // A booked leg sits on manifest M9, whose carrier is TRUCK7, so assigning TRUCK8 is
            // refused with a message naming both fleets.
            Assert.Equal("Unable to set fleet [TRUCK8]! Leg [100-1-1] is assigned to manifest [M9] with different fleet [TRUCK7]!", Command(World(enStatusType.BookedPending, "TRUCK7"), Action.Assign, "TRUCK8").Message);
            // Once the leg is dispatched, both assign and redispatch are refused, even with the
            // same fleet. Revoking a leg that was never dispatched is refused too.
            Assert.Equal("Failed to Assign; Leg is in progress try to revoke first!", Command(World(enStatusType.DISPATCHED, "TRUCK7"), Action.Assign, "TRUCK8").Message);
            Assert.Equal("Failed to Dispatch; Leg is in progress try to revoke first!", Command(World(enStatusType.DISPATCHED, "TRUCK7"), Action.Dispatch, "TRUCK7").Message);
            Assert.Equal("Failed to Revoke not dispatched leg!", Command(World(enStatusType.BookedPending, "TRUCK7"), Action.Revoke).Message);
        }

        [Fact]
        public void A_dispatch_to_the_fleet_named_in_the_request_assigns_it_and_carries_the_dispatched_status_type()
        {
            // Only a fleet is given, no manifest, and the leg starts unassigned.
            ServiceResponse<LegRDTO> dispatched = Command(World(enStatusType.BookedPending), Action.Dispatch, "TRUCK7");

            Assert.True(dispatched.OK, dispatched.Message);
            Assert.Equal(("TRUCK7", "DISPATCHED", enStatusType.DISPATCHED), (dispatched.Data.FleetNo, dispatched.Data.Status, dispatched.Data.StatysType.Type));
        }

        [Fact]
        public void A_leg_stored_without_its_status_record_loads_it_by_name_and_is_revoked()
        {
            var uow = World(enStatusType.DISPATCHED, "TRUCK7");
            // GetItemLegs returns the very list set up in Stored, so clearing the status record
            // here changes the leg the model loads. The status then has to come from the status
            // repository, which JobWorld resolves by name.
            uow.Repo<ILegRepository>().Object.GetItemLegs(201)[0].StatysType = null;

            Assert.Equal("Revoking", Command(uow, Action.Revoke).Data.Status);
        }

        [Fact]
        public void Manifest_totals_are_recomputed_over_its_legs_when_a_leg_is_assigned_or_unassigned()
        {
            // Worked totals for assign: the manifest holds leg 40 (2.5, 10, 1), and leg 31 adds
            // (1.5, 20, 2), giving 4.0 cubic, 30 weight and 3 items. For unassign the manifest
            // holds both legs, and removing leg 31 leaves 2.5, 10 and 1.
            var other = new LegRDTO { PkId = 40, Cubic = 2.5m, Weight = 10, Qty = 1 };
            var assign = World(enStatusType.BookedPending, null, other);
            var unassign = World(enStatusType.BookedPending, "TRUCK7", other, new LegRDTO { PkId = 31, Cubic = 1.5m, Weight = 20, Qty = 2 });
            var totals = new List<string>();
            foreach (var uow in new[] { assign, unassign })
                uow.Repo<IManifestRepository>().Setup(r => r.Update(9, It.IsAny<ManifestRDTO>())).Callback<long, ManifestRDTO>((id, m) => totals.Add($"{m.Cubic} {m.Weight} {m.Items}"));

            Assert.True(Command(assign, Action.Assign, "TRUCK7", 9).OK);
            Assert.True(Command(unassign, Action.Assign, "TRUCK7", unassignManifest: true).OK);

            // "4.0" keeps one decimal place because 2.5m plus 1.5m keeps the scale of its
            // operands.
            Assert.Equal(new[] { "4.0 30 3", "2.5 10 1" }, totals);
        }
    }
}
