/*
 * Runs each repository base through its in-memory subclass and asserts the filtering: config by
 * group and key, job logs by status, truck, GPS id and time, change history per trace, services by
 * active flag, security state by account, and a manifest's carrier check.
 */
using System;
using System.Linq;
using Dallerel.Model.Data.Config;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Manifest;
using Dallerel.Model.Data.Security;
using Dallerel.Model.Data.Service;
using Infrastructure.Traceability;
using Xunit;

namespace Tests.Data
{
    public class RepositoryTests
    {
        [Fact]
        public void ConfigFindMatchesGroupAndKey()
        {
            var repo = new InMemoryConfigRepository(
                new ConfigRDTO { Group = "Dispatch", Key = "StoreAccept", Value = "STORE" },
                new ConfigRDTO { Group = "Other", Key = "StoreRelease", Value = "X" },
                new ConfigRDTO { Group = "Dispatch", Key = "StoreRelease", Value = "OUT" });

            // Only the third row matches both group and key; the 'Other' row shares the key, so
            // matching on the key alone could return the wrong value. An unknown key gives null
            // rather than throwing.
            Assert.Equal("OUT", repo.Find("Dispatch", "StoreRelease").Value);
            Assert.Null(repo.Find("Dispatch", "Missing"));
        }

        [Fact]
        public void JobLogFindAllAndFindStatusLogsApplyEachFilter()
        {
            var repo = new InMemoryJobLogRepository();
            var nine = new DateTime(2024, 5, 1, 9, 0, 0);
            // Rows get ids 1 to 4 in this order, one hour apart from nine o'clock. Row 1 has GpsId
            // 5, row 2 has 0 and row 3 has null. Row 4 is on leg 2 and has no CreatedOn.
            repo.Add(new JobLogRDTO { LegId = 1, Status = "DONE", GpsId = 5, Truck = "T1", CreatedOn = nine });
            repo.Add(new JobLogRDTO { LegId = 1, Status = "DONE", GpsId = 0, Truck = "T2", CreatedOn = nine.AddHours(1) });
            repo.Add(new JobLogRDTO { LegId = 1, Status = "LOADED", GpsId = null, Truck = "T1", CreatedOn = nine.AddHours(2) });
            repo.Add(new JobLogRDTO { LegId = 2, Status = "DONE", GpsId = 7, Truck = "T1" });

            Assert.Equal(new long?[] { 1, 2, 4 }, repo.FindAll(l => l.Status == "DONE").Select(l => l.PkId));
            // A setBy of only whitespace filters nothing, so all three leg-1 rows come back.
            Assert.Equal(new long?[] { 1, 2, 3 }, repo.FindStatusLogs(1, false, setBy: " ").Select(l => l.PkId));
            // True as the second argument keeps only row 1, which drops both the zero and the null
            // GpsId.
            Assert.Equal(new long?[] { 1 }, repo.FindStatusLogs(1, true).Select(l => l.PkId));
            // setBy is matched against Truck: rows 1 and 3 are on T1.
            Assert.Equal(new long?[] { 1, 3 }, repo.FindStatusLogs(1, false, setBy: "T1").Select(l => l.PkId));
            // Status and truck filters combine: DONE on T2 is row 2 alone.
            Assert.Equal(new long?[] { 2 }, repo.FindStatusLogs(1, false, "DONE", setBy: "T2").Select(l => l.PkId));
            // At 10:30, rows 1 and 2 are earlier, but only the latest one before that time, row 2,
            // is returned.
            Assert.Equal(new long?[] { 2 }, repo.FindStatusLogs(1, false, onlyTheOneBefore: nine.AddHours(1.5)).Select(l => l.PkId));
            // The truck filter applies before the latest earlier row is picked, so T1 gives row 1,
            // not row 2.
            Assert.Equal(new long?[] { 1 }, repo.FindStatusLogs(1, false, onlyTheOneBefore: nine.AddHours(1.5), setBy: "T1").Select(l => l.PkId));
        }

        [Fact]
        public void AddHistoryAddsOneEntryPerTraceInOrder()
        {
            var repo = new RecordingChangeLogRepository();
            // The expected lines take the author from the third argument and the time from the
            // fourth. The first pair, and the local DateTime.Now, never appear.
            var trace = new Trace("ann", DateTime.Now, "bob", new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc));

            repo.AddHistory(new[]
            {
                new ChangeTrace(7, "Phone", 130, "1", null, trace),
                new ChangeTrace(7, "Email", 130, null, "a@b", trace, "Update")
            });

            // One entry per trace in input order. The null from and to show as 'null' text, set by
            // ChangeTrace. Missing metadata leaves the trailing space.
            Assert.Equal(new[]
            {
                "130/7 Phone: 1 -> null by bob at 2024-05-01 10:00:00Z ",
                "130/7 Email: null -> a@b by bob at 2024-05-01 10:00:00Z Update"
            }, repo.Added);
        }

        [Fact]
        public void ServiceGetAllListsOnlyActiveUnlessAskedForAll()
        {
            var repo = new InMemoryServiceRepository(
                new ServiceRDTO { Code = "TL", IsActive = true },
                new ServiceRDTO { Code = "OLD", IsActive = false });

            // With no argument only active services are listed; false lists every row in stored
            // order.
            Assert.Equal(new[] { "TL" }, repo.GetAll().Select(s => s.Code));
            Assert.Equal(new[] { "TL", "OLD" }, repo.GetAll(false).Select(s => s.Code));
        }

        [Fact]
        public void SecurityFindByAccountReturnsThatAccountsStateOrNull()
        {
            var repo = new InMemorySecurityRepository(
                new SecurityStateRDTO { Account = "A1" },
                new SecurityStateRDTO { Account = "B2" });

            Assert.Equal("B2", repo.FindByAccount("B2").Account);
            // An unknown account gives null.
            Assert.Null(repo.FindByAccount("C3"));
        }

        [Fact]
        public void ManifestAcceptsItsOwnOrBlankCarrierDriverAndTrailer()
        {
            var manifest = new ManifestRDTO { MftNo = "M1", Carrier = "F10", Driver = "", Trailer = "TR1" };
            string message;

            // Carrier and trailer compare ignoring case ('f10' against 'F10'), and the manifest's
            // blank driver accepts any driver given.
            Assert.True(manifest.IsValidCarrier("f10", "anyone", "tr1", out message));
            Assert.Equal("Ok", message);

            // A matching carrier does not excuse a different trailer; the message names both
            // trailers.
            Assert.False(manifest.IsValidCarrier("F10", "anyone", "TR2", out message));
            Assert.Equal("Manifest [M1] already has assigned trailer [TR1], different to provided trailer [TR2]!", message);

            // The trailer also differs here, yet the message is about the fleet, so the carrier
            // mismatch is reported first.
            Assert.False(manifest.IsValidCarrier(null, null, "TR2", out message));
            Assert.StartsWith("Manifest [M1] already has assigned fleet [F10]", message);
        }
    }
}
