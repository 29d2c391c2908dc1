/*
 * Holds one consignment: sender and receiver details, totals, three fixed item slots, delivery and
 * status data, and lists of legs, items and attributes. The default constructor starts with empty
 * leg and item lists. The second constructor fills the model from a ConsignmentMobilityDTO,
 * parsing its text dates through MobilityHelpers, and wraps the same DTO in a single
 * ConsignmentAttributeDM. Audit fields such as CreatedBy are inherited from DomainModelBase.
 */
using System;
using DalleRel.Model.Attribute;
using System.Collections.Generic;
using Infrastructure.Helpers;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentDomainModel : DomainModelBase
    {
        public long ConsignmentID { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string ConsNote { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// ConsDate is filled from the DTO's text date, while ConsignmentDate is a separate field
        /// that the mobility constructor leaves unset.
        /// </summary>
        public DateTime? ConsDate { get; set; }
        public string Consignor { get; set; }
        public string ConsignorAddress1 { get; set; }
        public string ConsignorAddress2 { get; set; }
        public string ConsignorAddress3 { get; set; }
        public string Consignee { get; set; }
        public string ConsigneeAddress1 { get; set; }
        public string ConsigneeAddress2 { get; set; }
        public string ConsigneeAddress3 { get; set; }
        public string GeoCode { get; set; }
        public string CustRef { get; set; }
        public string Account { get; set; }
        public string AccountName { get; set; }
        public decimal? TotalItems { get; set; }
        public string UOM { get; set; }
        public decimal? TotalWeight { get; set; }
        public decimal? TotalCubic { get; set; }
        public int? Pallets { get; set; }
        public int? Chep { get; set; }
        /// <summary>
        /// Item1 to Item3 are three fixed slots, each holding a count, a type, a nullable DG flag,
        /// and DGType and DGClass text; they are separate from the ConsignmentItems list.
        /// </summary>
        public decimal? Item1NoItems { get; set; }
        public string Item1Type { get; set; }
        public bool? Item1DG { get; set; }
        public string Item1DGType { get; set; }
        public string Item1DGClass { get; set; }
        public decimal? Item2NoItems { get; set; }
        public string Item2Type { get; set; }
        public bool? Item2DG { get; set; }
        public string Item2DGType { get; set; }
        public string Item2DGClass { get; set; }
        public decimal? Item3NoItems { get; set; }
        public string Item3Type { get; set; }
        public bool? Item3DG { get; set; }
        public string Item3DGType { get; set; }
        public string Item3DGClass { get; set; }
        public string SurchargeTypes { get; set; }
        public DateTime? ConsignmentDate { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// Delivery date and delivery time are kept in two separate nullable DateTime values.
        /// </summary>
        public DateTime? DeliveredDate { get; set; }
        public DateTime? DeliveredTime { get; set; }
        public string DeliverName { get; set; }
        /// <summary>
        /// NewBooking and Posted are plain bools, so they read false until something sets them.
        /// </summary>
        public bool NewBooking { get; set; }
        public bool Posted { get; set; }
        public decimal? Revenue { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }

        public List<ConsignmentLegDomainModel> ConsignmentLegs { get; set; }
        public List<ConsignmentItemDomainModel> ConsignmentItems { get; set; }
        /// <summary>
        /// Only the DTO constructor sets Attributes, giving it exactly one entry; the default
        /// constructor leaves it null.
        /// </summary>
        public List<ConsignmentAttributeDM> Attributes { get; set; }

        /// <summary>
        /// Leg and item lists start empty and non-null, so callers can add to them straight away.
        /// </summary>
        public ConsignmentDomainModel()
        {
            ConsignmentLegs = new List<ConsignmentLegDomainModel>();
            ConsignmentItems = new List<ConsignmentItemDomainModel>();
        }

        /// <summary>
        /// Copies the DTO field by field; fields not assigned here, such as GeoCode, AccountName,
        /// the totals and the status fields, keep their defaults.
        /// </summary>
        public ConsignmentDomainModel(ConsignmentMobilityDTO mobilityInstance)
        {
            ConsignmentID = Convert.ToUInt32(mobilityInstance.PkID);
            ConsNote = mobilityInstance.ConsNote;
            // ConsDate uses the nullable parser, while CreatedOn and LastUpdatedOn below use the
            // non-nullable one.
            ConsDate = MobilityHelpers.FromMobilitySystemDateStringAsNullable(mobilityInstance.ConsDate);
            FromDepot = mobilityInstance.FromDepot;
            ToDepot = mobilityInstance.ToDepot;
            Consignor = mobilityInstance.Consignor;
            ConsignorAddress1 = mobilityInstance.ConsignorAddress1;
            ConsignorAddress2 = mobilityInstance.ConsignorAddress2;
            ConsignorAddress3 = mobilityInstance.ConsignorAddress3;
            Consignee = mobilityInstance.Consignee;
            ConsigneeAddress1 = mobilityInstance.ConsigneeAddress1;
            ConsigneeAddress2 = mobilityInstance.ConsigneeAddress2;
            ConsigneeAddress3 = mobilityInstance.ConsigneeAddress3;
            CustRef = mobilityInstance.CustRef;
            Account = mobilityInstance.Account;
            SurchargeTypes = mobilityInstance.SurchargeTypes;
            Destination = mobilityInstance.Destination;
            Notes = mobilityInstance.Notes;
            CreatedBy = mobilityInstance.CreatedBy;
            CreatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.CreatedOn);
            LastUpdatedBy = mobilityInstance.LastUpdatedBy;
            LastUpdatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.LastUpdatedOn);

            ConsignmentLegs = new List<ConsignmentLegDomainModel>();
            ConsignmentItems = new List<ConsignmentItemDomainModel>();
            // The single attribute entry is built from the same DTO, so its attribute data travel
            // with the consignment.
            Attributes = new List<ConsignmentAttributeDM>();
            Attributes.Add(new ConsignmentAttributeDM(mobilityInstance));
        }
    }
}
