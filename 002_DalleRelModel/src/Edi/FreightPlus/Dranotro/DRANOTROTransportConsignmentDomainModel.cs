/*
 * Holds one consignment's header fields and its item lines as plain text, with no parsing or
 * checks. Every scalar field is a String, so dates, counts, weights and flags keep whatever text
 * the filling code supplies, and readers must parse them. The constructor starts ConsignmentItems
 * as an empty list, so callers can add items at once. Each item is the nested item type, which
 * repeats package description, weight, cubic and ticket number at item level.
 */
using System;
using System.Collections.Generic;



namespace DalleRel.Model.Edi.FreightPlus.Dranotro
{
    public class DRANOTROTransportConsignmentDomainModel
    {
        /// <summary>
        /// The fields from CarrierCode down to ReceiversPostalCode give the consignment's identity
        /// and its sender and receiver addresses; none of them is checked here.
        /// </summary>
        public String CarrierCode { get; set; }
        public String TwoDVersionNumber { get; set; }
        public String ConsignmentNumber { get; set; }
        public String CustomerConsignment { get; set; }
        public String TicketNumber { get; set; }
        public String AccountNumber { get; set; }
        public String ConsignmentDate { get; set; }
        public String TripCode { get; set; }
        public String ConsignmentSender { get; set; }
        public String SenderStreet { get; set; }
        public String SenderTown { get; set; }
        public String SenderCity { get; set; }
        public String SenderPostalCode { get; set; }
        public String SenderEmailAddress { get; set; }
        public String ReceiversName { get; set; }
        public String ReceiversStreet { get; set; }
        public String ReceiversTown { get; set; }
        public String ReceiversCity { get; set; }
        public String ReceiversPostalCode { get; set; }
        public String ReceiversPhone { get; set; }
        public String ReceiversChepAccount { get; set; }
        public String SendersChepAccount { get; set; }
        /// <summary>
        /// Pallet and cage counts are strings too, so any reader doing arithmetic must parse them
        /// and handle null or non-numeric text.
        /// </summary>
        public String ChepPallets { get; set; }
        public String ChepCages { get; set; }
        public String Comments { get; set; }
        public String CustomerReference1 { get; set; }
        public String CustomerReference2 { get; set; }
        /// <summary>
        /// These delivery options are strings rather than Booleans, so what each value means
        /// depends on the code that writes it.
        /// </summary>
        public String SaturdayDelivery { get; set; }
        public String UrgentDelivery { get; set; }
        public String ExpressOvernight { get; set; }
        public String PrepaidPakFlag { get; set; }
        public String ItemCode { get; set; }
        public String PackageDescription { get; set; }
        public String PakName { get; set; }
        /// <summary>
        /// Items, TotalWeight and TotalCubic are header totals held apart from the item list;
        /// nothing here keeps them in step with ConsignmentItems.
        /// </summary>
        public String Items { get; set; }
        public String TotalWeight { get; set; }
        public String TotalCubic { get; set; }
        public String ItemHazardClass { get; set; }
        public String Insurance { get; set; }
        public String Service { get; set; }
        public String ATL { get; set; }
        public String ReturnLabel { get; set; }
        public String LabelCount { get; set; }
        public String ReprintCount { get; set; }
        public String ItemTrackingFlag { get; set; }
        public String PhoneNumber { get; set; }
        public String ThreeAlphaDestincationCode { get; set; }
        public String PakIdentifier { get; set; }
        public String ShippingDate { get; set; }
        public String TrackingNumber { get; set; }
        public String AuthorityToLeave { get; set; }
        public String AuthorityToLeaveShort { get; set; }
        /// <summary>
        /// Starts as an empty list from the constructor, but the public setter lets callers replace
        /// it, including with null.
        /// </summary>
        public List<DRANOTROTransportConsignmentItemDomainModel> ConsignmentItems { get; set; }

        public DRANOTROTransportConsignmentDomainModel()
        {
            ConsignmentItems = new List<DRANOTROTransportConsignmentItemDomainModel>();
        }

        /// <summary>
        /// Nested type, so outside code names it as
        /// DRANOTROTransportConsignmentDomainModel.DRANOTROTransportConsignmentItemDomainModel.
        /// </summary>
        public class DRANOTROTransportConsignmentItemDomainModel
        {
            /// <summary>
            /// Per-item values, all strings; this TicketNumber is separate from the header
            /// TicketNumber, and nothing links the two.
            /// </summary>
            public String PackageDescription { get; set; }
            public String Weight { get; set; }
            public String Cubic { get; set; }
            public String TicketNumber { get; set; }
            /// <summary>
            /// Position and total share one string; nothing here splits it into numbers or checks
            /// it.
            /// </summary>
            public String ItemOfTotalItems { get; set; }
        }
    }
}
