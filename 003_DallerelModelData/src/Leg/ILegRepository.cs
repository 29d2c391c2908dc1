/*
 * Declares leg access by key or by job, item and leg number, per-item and first-leg lookups,
 * updates, adding, VIN and manifest searches, paged selection for sync, signature links, and flat
 * filtering.
 */
using Infrastructure.Exchange;
using Dallerel.Model.Data._Base;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.Jobs;
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Leg
{
    public interface ILegRepository
    {
        LegRDTO Get(long PkId);
        /// <summary>
        /// This composite overload addresses a leg by job id, item number and leg number.
        /// </summary>
        LegRDTO Get(long jobId,int itemNo,int legNo);
        List<LegRDTO> GetLegsByPkId(List<long> pkIds);
        List<LegRDTO> GetItemLegs(long itemId);        
        List<LegRDTO> GetItemPickupLegs(long itemId, string puType, string pudlType);
        LegRDTO GetFirstLeg(long itemId);
        LegRDTO GetFirstLeg(long  jobId,int itemNo);
        int GetHighestLegNumber(long itemPkId);
        DateTime? GetLatestDateFinishBy(long itemPkId);
        /// <summary>
        /// The single-leg update takes the parent key; the list overload does not.
        /// </summary>
        void Update(long prentPkId,LegRDTO legToUpdate);
        void Update(List<LegRDTO> legToUpdate);
        long AddAndSave(LegRDTO newLeg);
        List<LegRDTO> FindActiveByVINWithLegsGoingTo(string vin, string toName, long? toPkId);
        List<LegRDTO> FindAll(HashSet<long> pkIds, HashSet<string> trIds, string transactionAttributeName);
        List<LegRDTO> FindaAllForManifest(long mftId);
        /// <summary>
        /// Unlike the job and item sync calls, syncLastEnd comes before syncStart here. Both are
        /// DateTime, so swapped arguments still compile.
        /// </summary>
        PagedResponce<LegRDTO> FindAllToBeSyncronised(string fleetNo,string identity, int sundryLegNo, HashSet<string> statusTypesAllowed,HashSet<string> pools, DateTime syncLastEnd,DateTime syncStart, int skip, int take, string driverSpecific = null);
        void AddSigantureLink(long jobId, int itemNo, long legId, int legNo, long signatureId, int siganturetype, string createdBy, DateTime createdOn, string lastUpdatedBy, DateTime lastUpdatedOn);
        bool HasSigantureLink(long legid, long signId);
        FilteredResponseDTO<MedLegFlatRDTO> Filter(FilteredRequestDTO request);
    }
}
