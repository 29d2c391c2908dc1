/*
 * Holds one consignment item line with its quantity, measures, dangerous-goods flag, revenue and
 * status. The second constructor turns a ConsignmentItemMobilityDTO into this model, replacing
 * missing numbers with 0 and mapping the DTO's text flag to a bool. ConsignmentItemMobilityDTO has
 * a matching constructor for the reverse direction. Attributes then holds one ItemAttributeLinkDM
 * made from the same DTO.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Helpers;
using DalleRel.Model.Attribute;

namespace DalleRel.Model.Manifest
{
    public class ConsignmentItemDomainModel : DomainModelBase
    {
        /// <summary>
        /// Leaves both lists null and every number 0.
        /// </summary>
        public ConsignmentItemDomainModel()
        {

        }

        public ConsignmentItemDomainModel(ConsignmentItemMobilityDTO mobilityModel)
        {
            // The key is kept twice: as text in PkID and as a number in ConsignmentItemID.
            PkID = mobilityModel.PkID.ToString();
            ConsignmentItemID = Convert.ToUInt32(mobilityModel.PkID);
            ConsignmentID = mobilityModel.ConsignmentID == null ? 0 : (long)mobilityModel.ConsignmentID;
            // The line number arrives as text, so "007" becomes 7; a null string gives 0, and text
            // that is not a number throws.
            ConsignmentItemLineNumber = Convert.ToInt32(mobilityModel.ConsignmentItemLineNumber);
            // Each null measure becomes 0, so after this step a missing Weight looks the same as a
            // real 0.
            Quantity = mobilityModel.Quantity == null ? 0 : (decimal)mobilityModel.Quantity;
            Cubic = mobilityModel.Cubic == null ? 0 : (decimal)mobilityModel.Cubic;
            Weight = mobilityModel.Weight == null ? 0 : (decimal)mobilityModel.Weight;
            Depth = mobilityModel.Depth == null ? 0 : (decimal)mobilityModel.Depth;
            Height = mobilityModel.Height == null ? 0 : (decimal)mobilityModel.Height;
            Width = mobilityModel.Width == null ? 0 : (decimal)mobilityModel.Width;
            // Only the text "1" yields true; "0", null or any other text yields false, so the
            // result here is never null.
            DangerousGoods = new bool?(mobilityModel.DangerousGoods == "1" ? true : false);
            Desig = mobilityModel.Desig;
            // Revenue stays nullable, unlike the measures above.
            Revenue = mobilityModel.Revenue;
            Description = mobilityModel.Description;
            Note = mobilityModel.Note;
            Status = mobilityModel.Status;
            StatusColorCode = mobilityModel.StatusColorCode;
            StatusResult = mobilityModel.StatusResult;
            StatusResultNotes = mobilityModel.StatusResultNotes;
            CreatedBy = mobilityModel.CreatedBy;
            LastUpdatedBy = mobilityModel.LastUpdatedBy;
            CreatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityModel.CreatedOn);
            LastUpdatedOn = MobilityHelpers.FromMobilitySystemDateString(mobilityModel.LastUpdatedOn);

            var attr = new ItemAttributeLinkDM(mobilityModel);
            Attributes = new List<ItemAttributeLinkDM>();
            Attributes.Add(attr);
        }

        public string PkID { get; set; }
        public long ConsignmentItemID { get; set; }
        public long ConsignmentID { get; set; }
        public int ConsignmentItemLineNumber { get; set; }
        public decimal Quantity { get; set; }
        public decimal Weight { get; set; }
        /// <summary>
        /// The DTO constructor fills Weight but not GrossWeight.
        /// </summary>
        public decimal GrossWeight { get; set; }
        public decimal Cubic { get; set; }
        public decimal Depth { get; set; }
        public decimal Height { get; set; }
        public decimal Width { get; set; }
        public bool? DangerousGoods { get; set; }
        public string Desig { get; set; }
        public decimal? Revenue { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }

        public List<ConsignmentItemLegDomainModel> ConsignmentItemLegs { get; set; }

        public List<ItemAttributeLinkDM> Attributes { get; set; }

    }
}
