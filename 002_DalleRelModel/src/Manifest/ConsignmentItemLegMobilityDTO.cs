/*
 * Carries a consignment item leg in the shape exchanged with mobile clients, serialised with
 * Newtonsoft.Json. Every property has a private setter marked [JsonProperty], so the serializer
 * can fill it on deserialisation. Other code changes these values only through UpdateData,
 * SetSignatureID and SetParentRef. UpdateData copies a ConsignmentItemLegDomainModel in and turns
 * its dates into strings, and the domain model's mobility constructor reverses that mapping. PkID
 * and the audit fields are inherited from MobilitySynchronisableModel.
 */
using Infrastructure.Helpers;
using Newtonsoft.Json;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentItemLegMobilityDTO : MobilitySynchronisableModel
    {
        [JsonProperty]
        public long? ConsignmentItemId { get; private set; }

        [JsonProperty]
        public string MftNo { get; private set; }

        [JsonProperty]
        public string RequiredDate { get; private set; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, a null link is left out of the JSON entirely instead
        /// of being written as null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ConsignmentItemLocalLink { get; private set; }

        [JsonProperty]
        public bool? IsDamaged { get; private set; }

        [JsonProperty]
        public string Fleet { get; private set; }

        [JsonProperty]
        public string FromName { get; private set; }

        [JsonProperty]
        public string FromAddress1 { get; private set; }

        [JsonProperty]
        public string FromAddress2 { get; private set; }

        [JsonProperty]
        public string FromAddress3 { get; private set; }

        [JsonProperty]
        public string FromDepot { get; private set; }

        [JsonProperty]
        public string ToName { get; private set; }

        [JsonProperty]
        public string ToAddress1 { get; private set; }

        [JsonProperty]
        public string ToAddress2 { get; private set; }

        [JsonProperty]
        public string ToAddress3 { get; private set; }

        [JsonProperty]
        public string ToDepot { get; private set; }

        [JsonProperty]
        public string Status { get; private set; }

        [JsonProperty]
        public string StatusColorCode { get; private set; }

        [JsonProperty]
        public string StatusResult { get; private set; }

        [JsonProperty]
        public string StatusResultNotes { get; private set; }


        [JsonProperty]
        public string SignatureID { get; private set; }

        /// <summary>
        /// Left out of the JSON when null, like ConsignmentItemLocalLink and Sequence.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string LocalSignatureID { get; private set; }

        [JsonProperty]
        public string LegType { get; private set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public short? Sequence { get; private set; }

        /// <summary>
        /// Parameterless form used when deserialising; both constructors pass the same sync-error
        /// limit and flag to the base.
        /// </summary>
        public ConsignmentItemLegMobilityDTO() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {

        }

        public ConsignmentItemLegMobilityDTO(ConsignmentItemLegDomainModel domainInstance) : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
            UpdateData(domainInstance);
        }

        /// <summary>
        /// Clears the local link before the base call. string.Empty is not a string's default
        /// value, so unlike null it is still written despite DefaultValueHandling.Ignore.
        /// </summary>
        public override void ForceClientToReCreate()
        {
            ConsignmentItemLocalLink = string.Empty;
            base.ForceClientToReCreate();
        }

        /// <summary>
        /// Overwrites this record from the domain model and calls MarkAsSyncedWithServer only after
        /// every field is copied. A null DateRequired gives a null RequiredDate; otherwise the date
        /// is formatted with defaultDateTimeFormat. No culture is passed to ToString, so the
        /// current culture supplies the separator written for each ':'. IsDamaged, SignatureID,
        /// LocalSignatureID, Sequence and the local link keep their old values.
        /// </summary>
        public void UpdateData(ConsignmentItemLegDomainModel domainInstance, string defaultDateTimeFormat = "yyyy-MM-dd HH:mm:ss")
        {
            // The domain leg id becomes this record's PkID, which the mobility constructor reads
            // back into ConsignmentItemLegID.
            PkID = domainInstance.ConsignmentItemLegID;
            MftNo = domainInstance.MftNo;
            ConsignmentItemId = domainInstance.ConsignmentItemID;
            Status = domainInstance.Status;
            LegType = domainInstance.LegType;
            RequiredDate = domainInstance.DateRequired.HasValue ? domainInstance.DateRequired.Value.ToString(defaultDateTimeFormat) : null;
            Fleet = domainInstance.Fleet;
            FromDepot = domainInstance.FromDepot;
            FromAddress1 = domainInstance.FromAddress1;
            FromAddress2 = domainInstance.FromAddress2;
            FromAddress3 = domainInstance.FromAddress3;
            FromName = domainInstance.FromName;
            ToDepot = domainInstance.ToDepot;
            ToAddress1 = domainInstance.ToAddress1;
            ToAddress2 = domainInstance.ToAddress2;
            ToAddress3 = domainInstance.ToAddress3;
            ToName = domainInstance.ToName;
            StatusResult = domainInstance.StatusResult;
            StatusResultNotes = domainInstance.StatusResultNotes;
            LastUpdatedBy = domainInstance.LastUpdatedBy;
            LastUpdatedOn = domainInstance.LastUpdatedOn.ToMobilitySystemDateString();
            CreatedOn = domainInstance.CreatedOn.ToMobilitySystemDateString();
            CreatedBy = domainInstance.CreatedBy;
            MarkAsSyncedWithServer();
        }

        /// <summary>
        /// Stores the server signature id as decimal text and marks the record synced, as
        /// UpdateData does.
        /// </summary>
        public void SetSignatureID(long sigantureId)
        {
            SignatureID = sigantureId.ToString();
            MarkAsSyncedWithServer();
        }

        /// <summary>
        /// Only relinks the parent item; unlike the other setters it does not call
        /// MarkAsSyncedWithServer.
        /// </summary>
        public void SetParentRef(long parentId)
        {
            ConsignmentItemId = parentId;
        }
    }
}
