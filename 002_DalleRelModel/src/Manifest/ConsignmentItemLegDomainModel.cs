/*
 * Maps consignment item leg data between the record exchanged with mobile clients and the
 * server-side domain model, and projects the domain model onto the customer and back-office DTOs.
 * The mobility constructor turns the nullable and string-typed fields of
 * ConsignmentItemLegMobilityDTO into plain values and DateTime values. When transaction data is
 * present, it also wraps that data in one attribute entry. The reverse mapping is
 * ConsignmentItemLegMobilityDTO.UpdateData, which reads the fields filled here. Both constructors
 * create an empty Attributes list, while Signature and ConsignmentItemLegLogs are never set here
 * and start null.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Helpers;
using DalleRel.Model.Attribute;
using DalleRel.Model.Job;
using DalleRel.Model.Signature;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentItemLegDomainModel : DomainModelBase
    {
        public ConsignmentItemLegDomainModel()
        {
            Attributes = new List<ConsignmentItemLegAttributeDM>();
        }

        /// <summary>
        /// Builds a domain model from a record sent by a mobile client. Absent numeric and boolean
        /// values fall back to defaults instead of throwing. Audit fields and dates are parsed from
        /// their string forms through the helper classes.
        /// </summary>
        public ConsignmentItemLegDomainModel(ConsignmentItemLegMobilityDTO mobilityInstance)
        {
            Attributes = new List<ConsignmentItemLegAttributeDM>();
            MftNo = mobilityInstance.MftNo;

            // A null parent item id becomes 0 rather than throwing on .Value.
            ConsignmentItemID = !mobilityInstance.ConsignmentItemId.HasValue ? 0 : mobilityInstance.ConsignmentItemId.Value;
            // Null counts as not damaged: only an explicit true sets the flag.
            IsDamaged = mobilityInstance.IsDamaged.HasValue && mobilityInstance.IsDamaged.Value;

            // When the record has no PkID, the leg id keeps its default of 0. The client record's
            // PkID maps to ConsignmentItemLegID here, not to this model's PkID.
            if (mobilityInstance.PkID.HasValue)
            {
                ConsignmentItemLegID = mobilityInstance.PkID.Value;
            }

            Status = mobilityInstance.Status;
            LegType = mobilityInstance.LegType;
            Fleet = mobilityInstance.Fleet;
            FromDepot = mobilityInstance.FromDepot;
            FromAddress1 = mobilityInstance.FromAddress1;
            FromAddress2 = mobilityInstance.FromAddress2;
            FromAddress3 = mobilityInstance.FromAddress3;
            FromName = mobilityInstance.FromName;
            ToDepot = mobilityInstance.ToDepot;
            ToAddress1 = mobilityInstance.ToAddress1;
            ToAddress2 = mobilityInstance.ToAddress2;
            ToAddress3 = mobilityInstance.ToAddress3;
            ToName = mobilityInstance.ToName;
            StatusResult = mobilityInstance.StatusResult;
            StatusResultNotes = mobilityInstance.StatusResultNotes;
            // The literal text "null" from the client is stored as a real null; any other value is
            // copied unchanged.
            SignatureID = mobilityInstance.SignatureID == "null" ? null : mobilityInstance.SignatureID;
            // The client's local signature id is kept as SignatureGUID, apart from the server
            // SignatureID.
            SignatureGUID = mobilityInstance.LocalSignatureID;

            LastUpdatedBy = mobilityInstance.LastUpdatedBy;
            CreatedBy = mobilityInstance.CreatedBy;
            LastUpdatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.LastUpdatedOn);
            CreatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.CreatedOn);
            // The required date goes through a parser with a nullable result, which matches the
            // nullable DateRequired.
            DateRequired = DateTimeHelper.FromDefaultDateTimeStringAsNullable(mobilityInstance.RequiredDate);

            // Only a record with a non-blank TransactionID produces an attribute, built from the
            // whole mobility record; otherwise Attributes stays empty.
            if (!string.IsNullOrWhiteSpace(mobilityInstance.TransactionID))
            {
                var attribute = new ConsignmentItemLegAttributeDM(mobilityInstance);
                Attributes.Add(attribute);
            }
        }

        public long PkID { get; set; }
        /// <summary>
        /// Filled by the mobility constructor and read back by
        /// ConsignmentItemLegMobilityDTO.UpdateData as that DTO's PkID. ToBackofficeDTO copies the
        /// separate PkID property instead.
        /// </summary>
        public long ConsignmentItemLegID { get; set; }
        public long ConsignmentItemID { get; set; }
        public string MftNo { get; set; }
        public string LegType { get; set; }
        public int ItemNo { get; set; }
        public DateTime? DateRequired { get; set; }
        public string Invoice { get; set; }
        public bool IsPaid { get; set; }
        public decimal Cost { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }
        public string FromName { get; set; }
        public string FromAddress1 { get; set; }
        public string FromAddress2 { get; set; }
        public string FromAddress3 { get; set; }
        public string ToName { get; set; }
        public string ToAddress1 { get; set; }
        public string ToAddress2 { get; set; }
        public string ToAddress3 { get; set; }
        public bool IsDamaged { get; set; }
        public string SignatureID { get; set; }
        public string SignatureGUID { get; set; }
        public string ColorCode { get; set; }
        public string Fleet { get; set; }
        public List<ConsignmentItemLegAttributeDM> Attributes { get; set; }

        public SignatureDomainModel Signature { get; set; }
        public short Sequence { get; set; }
        public List<JobLogOldDM> ConsignmentItemLegLogs { get; set; }

        /// <summary>
        /// Returns the back-office projection typed as its customer base class. The runtime object
        /// is still a ConsignmentLegBackOfficeDTO that carries Cost, IsPaid, Fleet, DateRequired
        /// and UpdatedBy.
        /// </summary>
        public ConsignmentLegCustomerDTO ToCustomerDTO()
        {
            return ToBackofficeDTO();
        }

        /// <summary>
        /// Copies fields one to one into a new DTO: LastUpdatedBy becomes UpdatedBy, FromDepot and
        /// ToDepot become FromDepo and ToDepo, and the short Sequence widens to int. Attributes,
        /// signature, logs, damage flag and status notes are not carried over.
        /// </summary>
        public ConsignmentLegBackOfficeDTO ToBackofficeDTO()
        {
            return new ConsignmentLegBackOfficeDTO
            {
                PkID = PkID,
                ItemNo = ItemNo,
                Sequence = Sequence,
                LegType = LegType,
                MftNo = MftNo,
                Invoice = Invoice,
                IsPaid = IsPaid,
                Cost = Cost,
                Fleet = Fleet,
                DateRequired = DateRequired,
                Status = Status,
                StatusResult = StatusResult,
                UpdatedBy = LastUpdatedBy,
                LastUpdatedOn = LastUpdatedOn,
                FromAddress1 = FromAddress1,
                FromAddress2 = FromAddress2,
                FromAddress3 = FromAddress3,
                FromDepo = FromDepot,
                FromName = FromName,
                ToAddress1 = ToAddress1,
                ToAddress2 = ToAddress2,
                ToAddress3 = ToAddress3,
                ToDepo = ToDepot,
                ToName = ToName
            };
        }
    }
}
