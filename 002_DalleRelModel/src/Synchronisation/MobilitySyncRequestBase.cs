namespace DalleRel.Model.Synchronisation
{
    using Infrastructure.Helpers;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Generic DTO used to represent a mobility request to synchronise data with the server
    /// </summary>
    public class MobilitySyncRequestBase : ModelBase
    {
        /// <summary>
        /// Which stage this mobility sync request should be applied too
        /// The sync operation will be status driven starting from:
        /// NOSYNC - meaning nothing has been sync'ed til now ie: "INITIALSYNC"
        /// ALLSYNC - meaning everything has been sync'ed so only request for new items from diary
        /// PARITALSYNC - meaning that we are doing a partial ie: "HISTORYSYNC"
        /// </summary>
        [JsonProperty]
        public SyncPhase syncPhase { get; set; }

        /// <summary>
        /// How many items should be sync'ed with history sync
        /// </summary>
        [JsonProperty]
        public int take { get; set; }

        /// <summary>
        /// For HISTORSYNC - how many records should be skipped which we have sync'ed already
        /// </summary>
        [JsonProperty]
        public int lastSyncSkip { get; set; }

        /// <summary>
        /// UNIQUE ID OF DATA RECORD4
        /// </summary>
        public long hash { get; set; }

        /// <summary>
        /// The last time that we sync'ed
        /// *Always Utc* ..ALWAYS!
        /// </summary>
        [JsonProperty]
        private DateTime? syncDateTime { get; set; }

        /// <summary>
        /// We have to record the time that we are going to start our sync in the request 
        /// so that when we respond with new changes we can set the sync date to equal the stsart date
        /// rather than the end of out get data from server operation, this way we don't miss any changes
        /// </summary>
        [JsonProperty]
        private DateTime? syncStartDateTime { get; set; }

        /// <summary>
        /// The stored value is converted back from the mobility date format; a missing sync date
        /// falls back to DateTime.MinValue, which IsInitialSync treats as "never synced".
        /// </summary>
        [JsonIgnore]
        public DateTime LastSyncedDateTime
        {
            get
            {
                return MobilityHelpers.FromMobilitySystemDateAsNullable(syncDateTime) ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// If an initial start up sync -  will return true for minimum sync dateTime
        /// 
        /// </summary>
        public bool IsInitialSync
        {
            get
            {
                // True only when no sync date was sent, because LastSyncedDateTime maps null to
                // DateTime.MinValue.
                return LastSyncedDateTime == DateTime.MinValue ? true : false;
            }
        }

        /// <summary>
        /// Falls back to DateTime.UtcNow, UTC like the stored sync dates, when the request carries
        /// no start time.
        /// </summary>
        [JsonIgnore]
        public DateTime SyncStartDateTime
        {
            get
            {
                return MobilityHelpers.FromMobilitySystemDateAsNullable(syncStartDateTime) ?? DateTime.UtcNow;
            }
        }
    }
}
