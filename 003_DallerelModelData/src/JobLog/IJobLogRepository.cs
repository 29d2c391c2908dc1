/*
 * Declares searching job logs by expression, looking up status logs for a leg with optional
 * filters, and adding a log with a long result.
 */
using Dallerel.Model.Data.JobLog;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.JobLog
{
    public interface IJobLogRepository
    {
        List<JobLogRDTO> FindAll(Expression<Func<JobLogRDTO, bool>> filter);
        List<JobLogRDTO> FindStatusLogs(long legId, bool includeLocation, string spesificStatusName = null, DateTime? onlyTheOneBefore = null, string setBy = null);
        long Add(JobLogRDTO newJob);
    }
}
