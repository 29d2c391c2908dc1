/*
 * Existence check for GPS records referenced by mobile signatures. The constructor turns each
 * signature into a LookupRef (creator, GPS transaction link, primary key) and adds it to the
 * inherited lookupList. Once matching GpsDomainModel rows are fetched, ToResponce pairs each
 * reference, in order, with its first match or marks it unmatched.
 */
using DalleRel.Model.Lookup;
using DalleRel.Model.Signature;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Gps
{
    public class GPSLookupFilter : ExistLookupRequest<GPSLookupFilter.LookupRef>
    {
        public class LookupRef : IComparableReference<LookupRef>
        {
            public long? PkId { get; private set; }
            public string TransactionId { get; private set; }
            public string CreatedBy { get; private set; }
            public LookupRef(SignatureMobilityModel signature)
            {
                TransactionId = signature.GPSPositionLocalLink;
                CreatedBy = signature.CreatedBy;
                PkId = signature.PkID;

            }

            /// <summary>
            /// References built this way have no PkId, so SameAs can only match them on CreatedBy
            /// and TransactionId.
            /// </summary>
            public LookupRef(string transactionId, string createdBy)
            {
                TransactionId = transactionId;
                CreatedBy = createdBy;
            }

            /// <summary>
            /// CreatedBy must be equal, then either TransactionId or PkId must be equal. The PkId
            /// branch is tried only when this side has a key, so two keyless references never match
            /// through it.
            /// </summary>
            public bool SameAs(LookupRef otherObject)
            {
                return
                    (CreatedBy == otherObject.CreatedBy) //  SOURCE
                    &&
                    (TransactionId == otherObject.TransactionId || (PkId.HasValue && PkId == otherObject.PkId));
            }
        }

        public GPSLookupFilter(List<SignatureMobilityModel> fromMobilityLookup)
        {
            foreach (var item in fromMobilityLookup)
            {
                lookupList.Add(new LookupRef(item));
            }

        }

        public ExistLookupResponce<LookupRef, GpsDomainModel> ToResponce(List<GpsDomainModel> foundResults)
        {
            List<ExistLookupResponce<LookupRef, GpsDomainModel>.LookupConfirmation> confirmationList = new List<ExistLookupResponce<LookupRef, GpsDomainModel>.LookupConfirmation>();
            foreach (LookupRef lookup in lookupList)
            {
                // Unlike SameAs, this match ignores PkId. If several results share creator and
                // transaction id, the first is taken.
                var result = foundResults
                    .Where(s => lookup.CreatedBy == s.CreatedBy && lookup.TransactionId == s.TransactionId)
                    .FirstOrDefault();

                if (result != null)
                    confirmationList.Add(new ExistLookupResponce<LookupRef, GpsDomainModel>.LookupConfirmation(lookup, result));
                else
                    confirmationList.Add(new ExistLookupResponce<LookupRef, GpsDomainModel>.LookupConfirmation(lookup));
            }

            return new ExistLookupResponce<LookupRef, GpsDomainModel>(confirmationList);
        }


    }
}
