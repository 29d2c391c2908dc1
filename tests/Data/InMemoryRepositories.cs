/*
 * Gives each repository base an in-memory array or list as its query source, so the tests can run
 * the bases' own lookup logic without a data layer. The config and job-log subclasses assign the
 * inherited query field once in the constructor. The service and security subclasses override a
 * query property instead. The change-log subclass stores nothing and only records each single Add
 * as a formatted line for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dallerel.Model.Data.ChangeLog;
using Dallerel.Model.Data.Config;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Security;
using Dallerel.Model.Data.Service;

namespace Tests.Data
{
    /// <summary>The repository bases with their base query over an in-memory list, as a data layer supplies it.</summary>
    internal sealed class InMemoryConfigRepository : ConfigRepositoryBase
    {
        public InMemoryConfigRepository(params ConfigRDTO[] rows) { _defaultQ = rows.AsQueryable(); }
    }

    internal sealed class InMemoryJobLogRepository : JobLogRepositoryBase
    {
        private readonly List<JobLogRDTO> _rows = new List<JobLogRDTO>();

        /// <summary>
        /// The query wraps the live list, so rows added later are seen by every query.
        /// </summary>
        public InMemoryJobLogRepository() { _baseQ = _rows.AsQueryable(); }

        /// <summary>
        /// Appends first and then uses the new count as the key, so keys run 1, 2, 3 in insertion
        /// order; the job-log test's expected id lists rely on this numbering.
        /// </summary>
        public override long Add(JobLogRDTO newJob)
        {
            _rows.Add(newJob);
            newJob.PkId = _rows.Count;
            return _rows.Count;
        }
    }

    internal sealed class InMemoryServiceRepository : ServiceBaseRepository
    {
        private readonly ServiceRDTO[] _rows;
        public InMemoryServiceRepository(params ServiceRDTO[] rows) { _rows = rows; }
        protected override IQueryable<ServiceRDTO> _defaultQ { get { return _rows.AsQueryable(); } }
    }

    internal sealed class InMemorySecurityRepository : SecurityRepositoryBase
    {
        private readonly SecurityStateRDTO[] _rows;
        public InMemorySecurityRepository(params SecurityStateRDTO[] rows) { _rows = rows; }
        protected override IQueryable<SecurityStateRDTO> _baseQ { get { return _rows.AsQueryable(); } }
    }

    /// <summary>Records each single entry that ChangeLogRepositoryBase adds.</summary>
    internal sealed class RecordingChangeLogRepository : ChangeLogRepositoryBase
    {
        public readonly List<string> Added = new List<string>();

        public override void Add(int logObject, long pkid, string propertyName, string from, string to, string changedBy, DateTime? cahngeTimeUTC = null, string metadata = null)
        {
            // The u format prints the time as given with a trailing Z, without converting it. A
            // null time or null metadata formats as empty text, which leaves a trailing space in
            // the line.
            Added.Add($"{logObject}/{pkid} {propertyName}: {from} -> {to} by {changedBy} at {cahngeTimeUTC:u} {metadata}");
        }
    }
}
