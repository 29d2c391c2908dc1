using System;
using Infrastructure.Helpers;

namespace Infrastructure.Traceability
{
    public class ChangeTrace
    {        
        public ChangeTrace(long ePkId, string propertyName, int entityType, string from, string to, ITraceable trace, string metadata = null)
        {
            EntityPkId = ePkId;
            PropertyName = propertyName;
            EntityType = entityType;
            From = from != null ? from : "null";
            To = to != null ? to : "null";
            Identity = trace.LastUpdatedBy;
            ModifiedTimeUTC = DateTimeHelper.IsUTC(trace.LastUpdatedOn) ? trace.LastUpdatedOn : DateTimeHelper.ConvertDateTimeKind(trace.LastUpdatedOn, DateTimeKind.Utc);
            Metadata = metadata;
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
        public bool IsRecorded { get { return RecordedOn.HasValue && PkId.HasValue; } }
        public string Metadata { get; set; }
    }
}
