/*
 * Declares change logging, either one property change per Add call, with optional time and
 * metadata that default to null, or a batch of ChangeTrace records.
 */
using Infrastructure.Traceability;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dallerel.Model.Data.ChangeLog
{
    public interface IChangeLogRepository
    {        
        void Add(int logObject,Int64 pkid,string propertyName, string from, string to, string changedBy, DateTime? cahngeTimeUTC = null, string metadata = null);
        void AddHistory(IEnumerable<ChangeTrace> history);
    }
}
