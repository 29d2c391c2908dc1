/*
 * Carries a manifest header for mobility sync; its date is held as text that outside code can
 * change only through SetDate.
 */
using System;
using Infrastructure.Helpers;
using Newtonsoft.Json;

namespace DalleRel.Model.Manifest
{
    public class ManifestMDTO : MobilitySynchronisableModel
    {
        public ManifestMDTO() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed) { }

        public long? ManifestId { get; set; }
        public string Ref { get; set; }
        public string ConNote { get; set; }
        /// <summary>
        /// The private setter keeps callers on SetDate, while [JsonProperty] still lets
        /// Newtonsoft.Json read and write Date.
        /// </summary>
        [JsonProperty] public string Date { get; private set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Carrier { get; set; }
        public string Trailer { get; set; }
        public string Driver { get; set; }

        public void SetDate(DateTime? newDate)
        {
            Date = ToMobilityDateString(newDate, true);
        }
    }
}
