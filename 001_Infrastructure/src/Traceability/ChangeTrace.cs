/*
 * Record of one property change: the entity key and property, the old and new text, and who made
 * it and when, taken from the given trace's last-update fields.
 */
using System;
using Infrastructure.Helpers;

namespace Infrastructure.Traceability
{
    public class ChangeTrace
    {        
        public ChangeTrace(long key, string propertyName, int entityType, string oldValue, string newValue, ITraceable trace, string hint = null)
        {
            EntityPkId = key;
            PropertyName = propertyName;
            EntityType = entityType;
            // Null values are stored as the text "null", so From and To are never null after
            // construction.
            From = oldValue != null ? oldValue : "null";
            To = newValue != null ? newValue : "null";
            Identity = trace.LastUpdatedBy;
            // The last-update time is kept as it is when already UTC; otherwise it is converted.
            ModifiedTimeUTC = DateTimeHelper.IsUTC(trace.LastUpdatedOn) ? trace.LastUpdatedOn : DateTimeHelper.ConvertDateTimeKind(trace.LastUpdatedOn, DateTimeKind.Utc);
            Metadata = hint;
        }

        public Int64? PkId { get; private set; }    
        public Int64 EntityPkId { get; private set; }
        public string PropertyName { get; private set; }
        public int EntityType { get; private set; }
        public string From { get; private set; }
        public string To { get; private set; }
        public string Identity { get; private set; }
        public DateTime ModifiedTimeUTC { get; private set; }
        public DateTime? RecordedOn { get; private set; }
        /// <summary>
        /// The constructor sets neither PkId nor RecordedOn, so a newly built change reads as not
        /// recorded.
        /// </summary>
        public bool IsRecorded { get { return RecordedOn.HasValue && PkId.HasValue; } }
        public string Metadata { get; set; }
    }
}
