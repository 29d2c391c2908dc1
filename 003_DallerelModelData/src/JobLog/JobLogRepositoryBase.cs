using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.JobLog
{
    /// <summary>
    /// Lookup over _baseQ, which derived classes must assign before any call or the query throws.
    /// Derived classes also supply the storage for Add.
    /// </summary>
    public abstract class JobLogRepositoryBase : IJobLogRepository
    {
        protected IQueryable<JobLogRDTO> _baseQ;

        public abstract long Add(JobLogRDTO newJob);

        /// <summary>
        /// Runs the filter against the source at once and returns a materialised list.
        /// </summary>
        public List<JobLogRDTO> FindAll(Expression<Func<JobLogRDTO, bool>> filter)
        {
            return _baseQ.Where(filter).ToList();
        }

        /// <summary>
        /// Every optional filter is ANDed onto the leg match. An empty or whitespace setBy adds no
        /// filter, but an empty status name still filters for an empty status. With onlyTheOneBefore,
        /// only the latest matching entry created before that time is returned.
        /// </summary>
        public virtual List<JobLogRDTO> FindStatusLogs(long legId, bool includeLocation, string spesificStatusName = null, DateTime? onlyTheOneBefore = null, string setBy = null)
        {
            IQueryable<JobLogRDTO> query = _baseQ.Where(jl => jl.LegId == legId);

            if (includeLocation)
            {
                // Keeps only rows with a real GPS link; 0 is excluded alongside null.
                query = query.Where(jl => jl.GpsId != null && jl.GpsId != 0);
            }

            if (spesificStatusName != null)
            {
                query = query.Where(jl => jl.Status == spesificStatusName);
            }

            if (onlyTheOneBefore.HasValue)
            {
                query = query.Where(jl => jl.CreatedOn < onlyTheOneBefore.Value);
            }

            if (!string.IsNullOrWhiteSpace(setBy))
            {
                // setBy is compared against the Truck field.
                query = query.Where(jl => jl.Truck == setBy);
            }

            return (onlyTheOneBefore.HasValue ? query.OrderByDescending(jl => jl.CreatedOn).Take(1) : query).ToList();
        }
    }
}
