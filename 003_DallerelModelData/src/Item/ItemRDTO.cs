/*
 * Full model of one item of a job. It derives from TraceableRDTO and implements IDirectionalRDTO
 * and IMeasurableRDTO. It adds container and shipping references, goods details and six nullable
 * measures, plus a pickup side and a delivery side, each with an optional consignee key, address
 * lines and a nested contact. It also carries two optional context objects, attribute and
 * dangerous-goods lists, and a job reference. Nothing here creates the nested objects or lists, so
 * each stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data._Base;
using Dallerel.Model.Data.Jobs;

namespace Dallerel.Model.Data.Item
{
    public class ItemRDTO : TraceableRDTO, IDirectionalRDTO, IMeasurableRDTO
    {
        /// <summary>
        /// PkId is nullable but JobId is not, so an item always carries a job key, 0 if unset.
        /// </summary>
        public long? PkId { get; set; }
        public long JobId { get; set; }
        public int ItemNo { get; set; }
        public string Status { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// These are nullable bools, so null is a third state apart from true and false.
        /// </summary>
        public Boolean? DoorsForward { get; set; }
        public Boolean? DoorsRear { get; set; }
        public string GridNo { get; set; }
        public string PinNo { get; set; }
        public string ConNote { get; set; }
        public string RefNo { get; set; }
        public string RefFullNo { get; set; }
        public string ReleaseNo { get; set; }
        public string ShippingAgent { get; set; }
        public string DehireDepot { get; set; }
        public string CustomAgent { get; set; }
        public string SecurityCheck { get; set; }
        public string Location { get; set; }
        public string FinalPort { get; set; }
        public DateTime? DetentionDate { get; set; }
        public DateTime? DemurrageDate { get; set; }
        public string SealNo { get; set; }
        public string GoodsType { get; set; }
        public string GoodsDesc { get; set; }
        /// <summary>
        /// DangerousGoods is a plain bool separate from the Dgs list below; nothing here keeps the
        /// two consistent.
        /// </summary>
        public bool DangerousGoods { get; set; }

        public decimal? Qty { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }

        public long? FromConsigneePkId { get; set; }
        public string FromAdd1 { get; set; }
        public string FromAdd2 { get; set; }
        public string FromAdd3 { get; set; }
        public string FromPostCode { get; set; }
        public string FromName { get; set; }
        public string FromSite { get; set; }
        public string FromDepot { get; set; }
        public string FromInvDetails { get; set; }
        public string FromEmail { get; set; }
        public ContactRDTO FromContact { get; set; }

        public long? ToConsigneePkId { get; set; }
        public string ToAdd1 { get; set; }
        public string ToAdd2 { get; set; }
        public string ToAdd3 { get; set; }
        public string ToPostCode { get; set; }
        public string ToName { get; set; }
        public string ToDepot { get; set; }
        public string ToSite { get; set; }
        public string ToInvDetails { get; set; }
        public string RecipientEmail { get; set; }
        public ContactRDTO ToContact { get; set; }

        public ItemContextFpRDTO ContextFp { get; set; }
        public ItemContextMedRDTO ContextMed { get; set; }
        
        /// <summary>
        /// CustomDataAttributes and Attributes are two separate lists of the same AttributeRDTO
        /// type.
        /// </summary>
        public List<AttributeRDTO> CustomDataAttributes { get; set; }
        /// <summary>
        /// Job holds a JobRDTO object separately from JobId, and nothing here checks that they
        /// match.
        /// </summary>
        public JobRDTO Job { get; set; }
        public List<AttributeRDTO> Attributes { get; set; }
        public List<DG.DGRecordRDTO> Dgs { get; set; }
    }
}
