/*
 * Copies changed values from a modified copy of an entity onto the original and records each
 * change as history. Only properties marked AllowTraceableUpdate are compared, and their values
 * are recorded as JSON text. Changes already carried in the modified copy's ChangesHistory are
 * merged in rather than recorded twice. CheckIfChanged decides whether that carried history
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Helpers;

namespace Infrastructure.Traceability
{
    public static class TraceHelper
    {
        public static IEnumerable<ChangeTrace> MergeHistory(IEnumerable<ChangeTrace> originalHistory, IEnumerable<ChangeTrace> additionalHistory)
        {
            // Union puts the additional entries first and drops repeats; ChangeTrace does not
            // override equality, so only the same instance counts as a repeat.
            return additionalHistory.Union(originalHistory).ToList();
        }

        public static void RunTracableUpdate<T>(this T origin, T modified) where T : class, ICanTraceChanges, ITraceable
        {
            // Every recorded change is tied to the original's key, so an entity without one is
            // rejected.
            if (!origin.PkId.HasValue)
                throw new InvalidOperationException("Try to perform RunTracableUpdate on not existent entity! [" + JsonHelper.SerializeObjectToJson(origin) + "]");

            var allowed = typeof(T).GetProperties().Where(prop => System.Attribute.IsDefined(prop, typeof(AllowTraceableUpdate)));
            var hitsory = new List<ChangeTrace>();
            foreach(var propAllowed in allowed)
            {
                if(!ReflectionHelper<T>.IsEqual(propAllowed, origin, modified))
                {
                    var differentV = JsonHelper.SerializeObjectToJson(propAllowed.GetValue(modified, null));
                    // The lookup runs before the value is copied. A carried entry for this
                    // property with the same To text means the change is already in the history
                    // merged below.
                    if (CheckIfChanged(modified))
                    {
                        var lastChange = modified.ChangesHistory.Where(ch => ch.PropertyName == propAllowed.Name && ch.To == differentV).FirstOrDefault();
                        if (lastChange != null)
                        {
                            ReflectionHelper<T>.SetValue(propAllowed, origin, modified);
                            continue;//value is different, but it's already in trace history (merged below): copy it, continue to next property
                        }
                    }

                    var originV = JsonHelper.SerializeObjectToJson(propAllowed.GetValue(origin, null));
                    // Null JSON becomes an empty string here, and the modified entity supplies the
                    // identity and time.
                    hitsory.Add(new ChangeTrace(origin.PkId.Value, propAllowed.Name, origin.EntityType, originV != null ? originV : string.Empty, differentV != null ? differentV : string.Empty, modified));                    
                    ReflectionHelper<T>.SetValue(propAllowed, origin, modified);
                }
            }

            if (CheckIfChanged(modified))
                hitsory = MergeHistory(hitsory, modified.ChangesHistory).ToList();//merge, since it's also a change of entity                

            // AddHistory is skipped when nothing differed and no meaningful history was carried.
            if (hitsory.Count > 0)//log only if something has been changed
                origin.AddHistory(hitsory);
        }

        public static bool CheckIfChanged<T>(this T origin) where T : class, ICanTraceChanges, ITraceable
        {
            // One or two entries that touch only LastUpdatedBy or LastUpdatedOn count as no
            // change: [LastUpdatedOn] gives false, while [LastUpdatedOn, Name] gives true. Null or
            // empty history gives false, and three or more entries always give true.
            if(origin.ChangesHistory?.Count() > 0)
            {
                if(origin.ChangesHistory?.Count() < 3)
                {
                    var count = origin.ChangesHistory.Where(c => c.PropertyName == ReflectionHelper<T>.GetPropertyName(p => p.LastUpdatedBy)
                                                              || c.PropertyName == ReflectionHelper<T>.GetPropertyName(p => p.LastUpdatedOn)).Count();
                    if(count == origin.ChangesHistory.Count())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        public static T SetTrace<T>(this T origin, ITraceable trace) where T : IPublicTraceable
        {
            origin.CreatedBy = trace.CreatedBy;
            origin.CreatedOn = trace.CreatedOn;

            origin.LastUpdatedBy = trace.LastUpdatedBy;
            origin.LastUpdatedOn = trace.LastUpdatedOn;
            return origin;
        }
    }
}
