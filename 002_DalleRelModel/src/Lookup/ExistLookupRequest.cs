/*
 * Holds the references to be checked for existence; callers only read them through the enumerable,
 * while subclasses fill the protected list.
 */
namespace DalleRel.Model.Lookup
{
    using System.Collections.Generic;
    using System.Linq;

    public class ExistLookupRequest<TRef> where TRef : IComparableReference<TRef>
    {
        public IEnumerable<TRef> LookupList
        {
            get
            {
                return this.lookupList;
            }
        }

        protected List<TRef> lookupList = new List<TRef>();

    }
}
