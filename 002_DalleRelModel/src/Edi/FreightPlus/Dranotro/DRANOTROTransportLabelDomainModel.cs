/*
 * Collects the values for one transport label: three byte arrays for barcodes, plus the
 * consignment, sender, receiver, service and item fields as text. It repeats most of the
 * consignment fields. Item values are flattened into scalar fields (ItemCount, ItemWeight,
 * ItemCubic, their text forms and ItemOfTotalItems) rather than a list, so each instance carries
 * the values of a single item. No constructor is defined, and every field is a reference type, so
 * every field starts null.
 */
using System;


namespace DalleRel.Model.Edi.FreightPlus.Dranotro
{
    public class DRANOTROTransportLabelDomainModel
    {
        /// <summary>
        /// Raw bytes, not text; how they are produced or rendered is left to the code that fills
        /// and reads this model.
        /// </summary>
        public Byte[] Barcode1d1 { get; set; }
        public Byte[] Barcode1d2 { get; set; }
        /// <summary>
        /// Barcode2d1Text, at the end of the class, is a separate string field; nothing here
        /// derives one from the other.
        /// </summary>
        public Byte[] Barcode2d1 { get; set; }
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
        public String ChepPallets { get; set; }
        public String ChepCages { get; set; }
        public String Comments { get; set; }
        public String CustomerReference1 { get; set; }
        public String CustomerReference2 { get; set; }
        public String SaturdayDelivery { get; set; }
        public String UrgentDelivery { get; set; }
        public String ExpressOvernight { get; set; }
        public String PrepaidPakFlag { get; set; }
        public String ItemCode { get; set; }
        public String PackageDescription { get; set; }
        public String PakName { get; set; }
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
        /// <summary>
        /// Item values are kept both as raw strings and as ...Text strings; the two forms are set
        /// independently and can disagree.
        /// </summary>
        public String ItemCount { get; set; }
        public String ItemWeight { get; set; }
        public String ItemCubic { get; set; }
        public String ItemWeightText { get; set; }
        public String ItemCubicText { get; set; }
        public String ItemTrackingFlag { get; set; }
        public String PhoneNumber { get; set; }
        /// <summary>
        /// Holds a single item's position and total as one string, unlike the consignment model,
        /// where this value sits in each item of a list.
        /// </summary>
        public String ItemOfTotalItems { get; set; }
        public String ThreeAlphaDestincationCode { get; set; }
        public String PakIdentifier { get; set; }
        public String ShippingDate { get; set; }
        public String TrackingNumber { get; set; }
        public String AuthorityToLeave { get; set; }
        public String AuthorityToLeaveShort { get; set; }
        public String Barcode2d1Text { get; set; }
    }
}
