/*
 * Checks which mobility signatures already exist on the server, using the pair of transaction id
 * and creator as the key. The constructors turn each incoming mobility record into a LookupRef in
 * lookupList. ToResponce then pairs every ref with the first matching domain model from the
 * results the caller found, or with no model. Signature-to-entity links use their
 * SignatureLocalLink as the transaction id, so both kinds of record are checked against the same
 * key.
 */
using DalleRel.Model.Lookup;

using Infrastructure.Helpers;

using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Signature
{
    public class SignatureExistLookupRequest : ExistLookupRequest<SignatureExistLookupRequest.LookupRef>
    {
        /// <summary>
        /// Adds one ref per item in list order, duplicates included; the list must not be null.
        /// </summary>
        public SignatureExistLookupRequest(List<SignatureMobilityModel> fromMobilityLookup)
        {
            foreach (var item in fromMobilityLookup)
            {
                this.lookupList.Add(new LookupRef(item));
            }
        }
        public SignatureExistLookupRequest(List<SignatureToEntityLinkMM> fromMobilityLookup) {
            foreach (var item in fromMobilityLookup) {
                this.lookupList.Add(new LookupRef(item));
            }
        }

        /// <summary>
        /// Produces one confirmation per lookup, in lookupList order. A lookup with no match still
        /// gets a confirmation, just without a model, so the caller can tell new signatures from
        /// existing ones.
        /// </summary>
        public ExistLookupResponce<LookupRef, SignatureDomainModel> ToResponce(List<SignatureDomainModel> foundResults)
        {
            var confirmations = new List<ExistLookupResponce<LookupRef, SignatureDomainModel>.LookupConfirmation>();

            foreach (var lookup in this.lookupList)
            {
                // Both fields must match exactly and case-sensitively. If several results match,
                // only the first is used.
                var model = foundResults.Where(s => lookup.CreatedBy == s.CreatedBy && lookup.TransactionId == s.TransactionID)
                        .FirstOrDefault();

                if (model != null)
                    confirmations.Add(new ExistLookupResponce<LookupRef, SignatureDomainModel>.LookupConfirmation(lookup, model));
                else
                    confirmations.Add(new ExistLookupResponce<LookupRef, SignatureDomainModel>.LookupConfirmation(lookup));
            }

            return new ExistLookupResponce<LookupRef, SignatureDomainModel>(confirmations);
        }


        /// <summary>
        /// The key of a lookup. Both values are fixed once the ref is constructed.
        /// </summary>
        public class LookupRef : IComparableReference<LookupRef>
        {
            public LookupRef(SignatureMobilityModel clientMM)
            {
                this.TransactionId = clientMM.TransactionID;
                this.CreatedBy = clientMM.CreatedBy;
            }
            public LookupRef(SignatureToEntityLinkMM clientMM) {
                this.TransactionId = clientMM.SignatureLocalLink;
                this.CreatedBy = clientMM.CreatedBy;
            }

            public LookupRef(string transactionId, string createdBy)
            {
                this.TransactionId = transactionId;
                this.CreatedBy = createdBy;
            }

            public string TransactionId { get; private set; }

            public string CreatedBy { get; private set; }

            /// <summary>
            /// Uses the same exact, case-sensitive test as ToResponce. otherObject must not be
            /// null.
            /// </summary>
            public bool SameAs(LookupRef otherObject)
            {
                if (this.TransactionId == otherObject.TransactionId && CreatedBy == otherObject.CreatedBy)
                    return true;
                else
                    return false;
            }
        }
    }
}
