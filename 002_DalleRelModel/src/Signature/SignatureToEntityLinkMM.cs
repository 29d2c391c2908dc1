/*
 * Mobility sync record that links a signature to an entity. Each side is given either by its
 * server id or by its local link. The base is built with the default number of allowed sync errors
 * and false.
 */
using Newtonsoft.Json;

namespace DalleRel.Model.Signature
{
    public class SignatureToEntityLinkMM : MobilitySynchronisableModel
    {
		public SignatureToEntityLinkMM()  : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
		{
		}

        [JsonProperty]
        public long? EntityID { get; private set; }

        [JsonProperty]
        public string EntityLocalLink { get; private set; }

        [JsonProperty]
        public long? SignatureID { get; private set; }

        [JsonProperty]
        public string SignatureLocalLink { get; private set; }
    }
}
