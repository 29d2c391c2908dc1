/*
 * Sync request state for one table at a DB version and account: the last sync time, the latest
 * update time, a minimum primary key and a MaxRecordsFetch count.
 */
using System;

namespace DalleRel.Model.MobilityConfig
{
    public class MobilityConfigSyncDomainModel : DomainModelBase
    {
        public int DBVersionID { get; set; }
        public string TableName { get; set; }
        public DateTime? LastSyncedOn { get; set; }
        public DateTime? MaxLastUpdatedOn { get; set; }
        public long MinPkKey { get; set; }
        public int MaxRecordsFetch { get; set; }
        public string DBAccount { get; set; }
    }
}
