/*
 * Declares job access: fetch by id, lookup by transaction id or by account and customer reference,
 * paged selection for sync, update, add, and item counting.
 */
using Dallerel.Model.Data._Base;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.Jobs;
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Jobs
{
    public interface IJobRepository
    {
        JobRDTO Get(long jobId);
        JobRDTO Find(long jobId);
        /// <summary>
        /// The parameter list matches the item sync call in IItemRepository, with syncStart before
        /// syncEnd.
        /// </summary>
        PagedResponce<JobRDTO> FindAllToBeSyncronised(string defaultDespatchStatus, string fleetNo, int sundryLegNo, HashSet<string> statusTypesAllowed, HashSet<string> pools, DateTime syncStart, DateTime syncEnd, int skip, int take, string driverSpecific = null);
        JobRDTO FindWithTransactionId(long? pkId,string trId);
        List<JobRDTO> FindWithAccountAndCustRef(string account, string custRef);
        void Update(JobRDTO update);
        long Add(JobRDTO newJob);
        int GetItemsCount(long pkId);
    }
}
