/*
 * Answers existence checks for references sent in a lookup request. It keeps the confirmation list
 * handed to the constructor, and both Exist overloads search that list with SameAs on the
 * reference, one of them also returning the data attached to a positive confirmation.
 */
namespace DalleRel.Model.Lookup
{
    using System.Collections.Generic;
    using System.Linq;

    public class ExistLookupResponce<TRef, OutT> where TRef : IComparableReference<TRef>
    {
        /// <summary>
        /// List with lookup confirmations and resource
        /// </summary>
        private List<LookupConfirmation> _confiramtions;

        public ExistLookupResponce(List<LookupConfirmation> confiramtions)
        {
            this._confiramtions = confiramtions;
        }

        /// <summary>
        /// Checks if the lookup reference exist on the responce side
        /// </summary>
        public bool Exist(TRef lookupRef)
        {
            OutT value;

            return this.ChechIfExist(lookupRef, out value);
        }

        public bool Exist(TRef lookupRef, out OutT outData)
        {
            return this.ChechIfExist(lookupRef, out outData);
        }


        /// <summary>
        /// A reference missing from the list returns false with outData at its default; a negative
        /// confirmation also returns false, and its Data is the default value as well.
        /// </summary>
        private bool ChechIfExist(TRef lookupRef, out OutT outData)
        {
            // The first match wins, so for duplicate references only the earliest confirmation
            // counts.
            LookupConfirmation found = this._confiramtions.Where(c => c.LookupRef.SameAs(lookupRef)).FirstOrDefault();

            outData = default(OutT);

            if (found == null) return false;

            outData = found.Data;

            return found.DoExist;
        }

        public class LookupConfirmation
        {
            public LookupConfirmation(TRef lookupRef, OutT data)
            {
                this.LookupRef = lookupRef;
                this.DoExist = true;
                this.Data = data;
            }

            /// <summary>
            /// Negative confirmation: Data is left at its default value.
            /// </summary>
            public LookupConfirmation(TRef lookupRef)
            {
                this.LookupRef = lookupRef;
                this.DoExist = false;
            }

            public TRef LookupRef { get; private set; }

            public OutT Data { get; private set; }

            public bool DoExist { get; private set; }

        }
    }
}
