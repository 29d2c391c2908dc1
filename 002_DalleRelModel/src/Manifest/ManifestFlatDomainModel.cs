/*
 * Flattens one manifest, one of its consignments and one consignment leg into a single row of
 * settable properties, grouped by region. Manifest totals and consignment totals are held
 * separately, and a consignment's goods are spread over three fixed item slots rather than a list.
 */
using DalleRel.Model.Signature;
using System;

namespace DalleRel.Model.Manifest
{
    public class ManifestFlatDomainModel : DomainModelBase
    {        
        #region Manifest properties
        public string DBAccount { get; set; }
        public string MftNo { get; set; } 
        public DateTime? MftDate { get; set; }
        public string ManifestFromDepot { get; set; }
        public string ManifestToDepot { get; set; }
        public string Carrier { get; set; }    
        /// <summary>
        /// Manifest totals are non-nullable decimals, so a missing total shows as zero.
        /// </summary>
        public decimal ManifestTotalNoItems { get; set; }
        public decimal ManifestTotalCubic { get; set; }
        public decimal ManifestTotalWeight { get; set; }
        public bool Closed { get; set; }
        public bool Cancelled { get; set; }
        public string DeviceStatus { get; set; }
        public string GeoCode { get; set; }
        /// <summary>
        /// Signature is a private property, so only this class can read or set it; callers see the
        /// leg's SignatureGUID instead.
        /// </summary>
        private SignatureDomainModel Signature { get; set; }
        #endregion

        #region Consignment properties
        /// <summary>
        /// ConsignmentID is a long while ConsignmentLegID below is an int.
        /// </summary>
        public long ConsignmentID { get; set; }
        public string ConsignmentFromDepot { get; set; }
        public string ConsignmentToDepot { get; set; }
        public string ConsNote { get; set; }
        public string Notes { get; set; }
        public string Consignor { get; set; }
        public string ConsignorAddress1 { get; set; }
        public string ConsignorAddress2 { get; set; }
        public string ConsignorAddress3 { get; set; }
        public string Consignee { get; set; }
        public string ConsigneeAddress1 { get; set; }
        public string ConsigneeAddress2 { get; set; }
        public string ConsigneeAddress3 { get; set; }
        public string CustRef { get; set; }
        public string Account { get; set; }
        public decimal ConsignmentTotalItems { get; set; }
        public decimal ConsignmentTotalWeight { get; set; }
        public decimal ConsignmentTotalCubic { get; set; }
        /// <summary>
        /// Pallets and Chep are whole counts, unlike the decimal item quantities.
        /// </summary>
        public int Pallets { get; set; }
        public int Chep { get; set; }
        /// <summary>
        /// Each of the three item slots has a quantity, a type, a DG flag and a DG type and class,
        /// so a row holds at most three item lines.
        /// </summary>
        public decimal Item1NoItems { get; set; }
        public string Item1Type { get; set; }
        public bool Item1DG { get; set; }
        public string Item1DGType { get; set; }
        public string Item1DGClass { get; set; }
        public decimal Item2NoItems { get; set; }
        public string Item2Type { get; set; }
        public bool Item2DG { get; set; }
        public string Item2DGType { get; set; }
        public string Item2DGClass { get; set; }
        public decimal Item3NoItems { get; set; }
        public string Item3Type { get; set; }
        public bool Item3DG { get; set; }
        public string Item3DGType { get; set; }
        public string Item3DGClass { get; set; }
        #endregion

        #region Leg properties
        /// <summary>
        /// Leg fields describe the single leg this row carries, with its own from and to depots
        /// apart from those of the consignment and manifest.
        /// </summary>
        public int ConsignmentLegID { get; set; }        
        public DateTime? RequiredDate { get; set; }        
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Status { get; set; }        
        public string SignatureGUID { get; set; }
        public string LegType { get; set; }
        public short Sequence { get; set; }
        #endregion
    }
}
