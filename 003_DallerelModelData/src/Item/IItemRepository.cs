/*
 * Declares item access by key, key list, leg, job, item number or transaction ids, paged selection
 * for sync, add and update, and flat filtering of items and containers.
 */
using Infrastructure.Exchange;
using Infrastructure.Traceability;
using Dallerel.Model.Data._Base;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Item
{
    public interface IItemRepository
    {
        List<ItemRDTO> Get(List<long> pkIds);
        ItemRDTO Get(long pkId);
        ItemRDTO GetByLegId(long pkId);
        List<long> GetOpenJobItemFirstLegID(List<string> Accounts, DateTime? MinBookedDate, DateTime? MaxBookedDate);
        ItemRDTO FindByItemNo(long jobId, int itemNo);
        List<ItemRDTO> FindAllForJobId(long jobId);
        /// <summary>
        /// Because the input is a HashSet, it cannot hold duplicate ids.
        /// </summary>
        List<ItemRDTO> FindAllById(HashSet<long> itemIds);
        List<ItemRDTO> FindAll(HashSet<long> pkIds, HashSet<string> trIds, string transactionAttributeName);
        /// <summary>
        /// skip and take page the result, and driverSpecific defaults to null.
        /// </summary>
        PagedResponce<ItemRDTO> FindAllToBeSyncronised(string defaultDespatchStatus,string fleetNo, int sundryLegNo, HashSet<string> statusTypesAllowed, HashSet<string> pools, DateTime syncStart, DateTime syncEnd, int skip, int take, string driverSpecific = null);
        long Add(ItemRDTO newItem);
        /// <summary>
        /// Takes the id separately from the data to update.
        /// </summary>
        void Update(long id,ItemRDTO data);
        FilteredResponseDTO<ItemFlatRDTO> Filter(FilteredRequestDTO request);
        FilteredResponseDTO<ContainerFlatRDTO> FilterContainers(FilteredRequestDTO request);
        
    }

    
}
