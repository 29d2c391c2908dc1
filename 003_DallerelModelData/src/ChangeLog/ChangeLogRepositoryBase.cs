/*
 * Implements batch change logging by turning each ChangeTrace into one call of the abstract
 * single-entry Add, which derived classes supply.
 */
using Infrastructure.Traceability;
using Dallerel.Model.Data.ChangeLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dallerel.Model.Data.ChangeLog
{
    public abstract class ChangeLogRepositoryBase : IChangeLogRepository
    {
        public abstract void Add(int logObject,Int64 pkid, string propertyName, string from, string to, string changedBy, DateTime? cahngeTimeUTC = null, string metadata = null);

        /// <summary>
        /// Entries are written in enumeration order; an empty sequence writes nothing, and a null
        /// one throws at the foreach.
        /// </summary>
        public void AddHistory(IEnumerable<ChangeTrace> history)
        {
            foreach (var h in history)
            {
                Add(h.EntityType,h.EntityPkId,h.PropertyName,h.From,h.To,h.Identity,h.ModifiedTimeUTC,h.Metadata);
            }
        }
    }
}
