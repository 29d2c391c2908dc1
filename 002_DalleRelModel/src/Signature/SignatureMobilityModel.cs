using Infrastructure;
using Infrastructure.Helpers;
using DalleRel.Model.Gps;
using Infrastructure.Traceability;

using Newtonsoft.Json;
using Dallerel.Model.Public.Mobility.Signature;

namespace DalleRel.Model.Signature
{
    /// <summary>
    /// Notice - this will only work for a signature attached to a specifi entity
    /// if the signature is needing to be added just to the trigger history
    /// Then SignatureTrigger will need to be used
    /// </summary>
    public class SignatureMobilityModel : MobilitySynchronisableModel, ILinkedToMobilityGPS, ISignatureMDTO
    {
		/// <summary>
		/// The meaning of the base arguments 5 and false is defined in MobilitySynchronisableModel.
		/// </summary>
		public SignatureMobilityModel()  : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
		{
		}

		[JsonProperty]
        public string SignerName { get; private set; }

        [JsonProperty]
        public string SignatureData { get; private set; }

        [JsonProperty]
        public string SignatureDataType { get; private set; }

        [JsonProperty]
        public string SignatureJSignatureDataNative { get; private set; }

        [JsonProperty]
        public string SignatureResult { get; private set; }

        [JsonProperty]
        public string Notes { get; private set; }

        [JsonProperty]
        public long? GPSPositionID { get; private set; }

        [JsonProperty]
        public string GPSPositionLocalLink { get; private set; }

        [JsonProperty]
        public string Context { get; set; }

        /// <summary>
        /// Copies the server key, resolved GPS id and update audit back onto the mobile record, and
        /// then marks it synced. The update date is converted into the mobility date string format.
        /// </summary>
        public void UpdateWithServerData(SignatureDomainModel domainInstance)
        {
            PkID = domainInstance.PkId;
            GPSPositionID = domainInstance.GpsPositionIdResolve();
            this.LastUpdatedBy = domainInstance.LastUpdatedBy;
            this.LastUpdatedOn = MobilityHelpers.ToMobilitySystemDateString(domainInstance.LastUpdatedOn);

            MarkAsSyncedWithServer();
        }
    }
}
