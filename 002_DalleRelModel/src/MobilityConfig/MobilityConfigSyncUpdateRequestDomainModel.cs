/*
 * Same table, version and time fields as the sync request model, but with a nullable
 * RecordsToUpdateCount in place of a fetch count.
 */
using System;

namespace DalleRel.Model.MobilityConfig
{
    public class MobilityConfigSyncUpdateRequestDomainModel : DomainModelBase
    {
        public int DBVersionID { get; set; }
        public string TableName { get; set; }
        public DateTime? LastSyncedOn { get; set; }
        public DateTime? MaxLastUpdatedOn { get; set; }
        public long MinPkKey { get; set; }
        public long? RecordsToUpdateCount { get; set; }
        public string DBAccount { get; set; }
    }
}
