/*
 * Shapes a consignment item for the mobility sync layer and can be built empty or from a
 * ConsignmentItemDomainModel. Both constructors pass DefaultNumberOFSyncErrorsAllowed to
 * MobilitySynchronisableModel. Numbers copy across as nullable values, while the line number and
 * the dangerous-goods flag become text, the forms that ConsignmentItemDomainModel parses on the
 * way back.
 */
using Infrastructure;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentItemMobilityDTO : MobilitySynchronisableModel
    {
        public ConsignmentItemMobilityDTO() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed) { }

        /// <summary>
        /// Dates are written as mobility system dates, which ConsignmentItemDomainModel reads back.
        /// </summary>
        public ConsignmentItemMobilityDTO(ConsignmentItemDomainModel domainInstance) : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed)
        {
            // The numeric item ID becomes the sync key PkID.
            PkID = domainInstance.ConsignmentItemID;
            ConsignmentID = domainInstance.ConsignmentID;
            // The "000" format pads to at least three digits: 7 becomes "007", 42 becomes "042",
            // and 1234 stays "1234".
            ConsignmentItemLineNumber = domainInstance.ConsignmentItemLineNumber.ToString("000");
            Quantity = domainInstance.Quantity;
            Weight = domainInstance.Weight;
            Cubic = domainInstance.Cubic;
            Depth = domainInstance.Depth;
            Height = domainInstance.Height;
            Width = domainInstance.Width;
            // A null flag counts as false and is written as "0", so it reads back as false, not
            // null.
            DangerousGoods = domainInstance.DangerousGoods.GetValueOrDefault() ? "1" : "0";
            Desig = domainInstance.Desig;
            Revenue = domainInstance.Revenue;
            Description = domainInstance.Description;
            Note = domainInstance.Note;
            Status = domainInstance.Status;
            StatusColorCode = domainInstance.StatusColorCode;
            StatusResult = domainInstance.StatusResult;
            StatusResultNotes = domainInstance.StatusResultNotes;
            LastUpdatedBy = domainInstance.LastUpdatedBy;
            LastUpdatedOn = ToMobilitySystemDateString(domainInstance.LastUpdatedOn);
            CreatedBy = domainInstance.CreatedBy;
            CreatedOn = ToMobilitySystemDateString(domainInstance.CreatedOn);
        }

        public long? ConsignmentID { get; set; }
        public string ConsignmentItemLineNumber { get; set; }
        /// <summary>
        /// The domain constructor does not fill ConsignmentLocalLink.
        /// </summary>
        public string ConsignmentLocalLink { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Depth { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public string DangerousGoods { get; set; }
        public string Desig { get; set; }
        public decimal? Revenue { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }
    }
}
