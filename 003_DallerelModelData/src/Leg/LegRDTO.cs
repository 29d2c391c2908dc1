/*
 * Shapes of a transport leg: a small manifest summary, a medical context block, the full leg
 * record and a flat medical view. LegRDTO nests other data: it holds a StatusRDTO, attribute and
 * extra lists, and a LegMedContextRDTO in ContextMed, while ILegSimpleManifestRDTO and
 * MedLegFlatRDTO stand alone. The only logic is the derived LegRef; every other member is a plain
 * property with no checks, so callers keep related fields consistent.
 */
using Dallerel.Model.Data._Base;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Extras;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Status;
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Leg
{
    /// <summary>
    /// Concrete class despite its name; holds only a manifest's id, number and carrier.
    /// </summary>
    public class ILegSimpleManifestRDTO
    {
        public long Id { get; set; }
        public string Number { get; set; }
        public string Carrier { get; set; }
    }
    /// <summary>
    /// Medical details attached to a leg through LegRDTO.ContextMed. Times come in two forms:
    /// Appointment, CompletedTime and DispatchTime are strings, while the other milestones are
    /// nullable DateTime values.
    /// </summary>
    public class LegMedContextRDTO
    {
        public string Branch { get; set; }
        public string Appointment { get; set; }
        public string CompletedTime { get; set; }

        public bool Infectious { get; set; }
        public bool MultiLoad { get; set; }
        public bool PTOCar { get; set; }

        public string FleetType { get; set; }

        /// <summary>
        /// Not nullable, so an unset distance reads as 0 rather than as unknown.
        /// </summary>
        public int KM { get; set; }

        public DateTime? PatReadyTime { get; set; }
        public DateTime? CompletedDate { get; set; }
        public string DispatchTime { get; set; }

        public DateTime? AtLocation { get; set; }
        public DateTime? AtWard { get; set; }
        public DateTime? Loaded { get; set; }
        public DateTime? AtDestination { get; set; }
        public DateTime? Clear { get; set; }
    }

    public class LegRDTO : TraceableRDTO, IDirectionalRDTO, IMeasurableRDTO
    {
        public long? PkId { get; set; }
        public long JobId { get; set; }
        public long ItemId { get; set; }
        public int ItemNo { get; set; }
        public int LegNo { get; set; }
        /// <summary>
        /// Computed on each read from JobId, ItemNo and LegNo and has no setter; JobId 1500, ItemNo
        /// 2, LegNo 3 gives "1500-2-3". It uses ItemNo, not ItemId.
        /// </summary>
        public string LegRef { get { return string.Format("{0}-{1}-{2}", JobId, ItemNo, LegNo); } }

        public int? Seq { get; set; }
        public int? MftNo { get; set; }
        public string MftRef { get; set; }
        public string ConsNo { get; set; }
        public string DispatchGroup { get; set; }
        public string ServiceCode { get; set; }

        public string Branch { get; set; }
        public string FleetNo { get; set; }
        public string Driver { get; set; }
        public string SwingNo { get; set; }

        public decimal? OnBoardQty { get; set; }

        /// <summary>
        /// Status holds a plain string while StatysType holds a StatusRDTO; nothing in this class
        /// keeps them in step, so setting one leaves the other as it was.
        /// </summary>
        public string Status { get; set; }
        public StatusRDTO StatysType { get; set; }

        public enLegType LegType { get; set; }

        public string SlotNo { get; set; }
        public bool? IsFinal { get; set; }
        public bool? Watch { get; set; }

        public string LegConNote { get; set; }
        public string ItemConNote { get; set; }

        #region Pickup and delivery times

        /// <summary>
        /// Dates are nullable DateTime values, while times are strings except TimeBooked, which is
        /// a nullable DateTime.
        /// </summary>
        public DateTime? DateBooked { get; set; }
        public DateTime? TimeBooked { get; set; }
        public DateTime? DateRequired { get; set; }
        public string TimeRequired { get; set; }
        public DateTime? DateFinishBy { get; set; }
        public string TimeFinishBy { get; set; }
        public DateTime? DateCompleted { get; set; }
        public string TimeCompleted { get; set; }

        #endregion

        #region Resource informaiton

        /// <summary>
        /// Attributes is an IList while CustomDataAttributes is a List; both, like Extras, stay
        /// null until a caller assigns them.
        /// </summary>
        public IList<AttributeRDTO> Attributes { get; set; }

        #endregion

        public List<ExtraRDTO> Extras { get; set; }

        #region List of connotes and gods

        public decimal? Weight { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Qty { get; set; }

        public decimal? Height { get; set; }
        public decimal? Width { get; set; }

        public decimal? Length { get; set; }


        #endregion
        #region Consignees

        /// <summary>
        /// FromStatus and ToStatus are non-nullable shorts that default to 0, whereas the consignee
        /// ids are nullable, so a leg can carry address text with no linked consignee.
        /// </summary>
        public short FromStatus { get; set; }
        public long? FromConsigneePkId { get; set; }
        public string FromName { get; set; }
        public string FromAdd1 { get; set; }
        public string FromAdd2 { get; set; }
        public string FromAdd3 { get; set; }
        public string FromPostCode { get; set; }

        public string FromDepot { get; set; }
        public string FromSite { get; set; }
        public string FromLocation { get; set; }
        public string FromRate { get; set; }

        public long? ToConsigneePkId { get; set; }
        public short ToStatus { get; set; }
        public string ToName { get; set; }
        public string ToAdd1 { get; set; }
        public string ToAdd2 { get; set; }
        public string ToAdd3 { get; set; }
        public string ToPostCode { get; set; }

        public string ToDepot { get; set; }
        public string ToSite { get; set; }
        public string ToLocation { get; set; }
        public string ToRate { get; set; }

        #endregion

        #region custom data

        public List<AttributeRDTO> CustomDataAttributes { get; set; }

        #endregion

        /// <summary>
        /// Null unless the caller fills it; holds the medical details for this leg.
        /// </summary>
        public LegMedContextRDTO ContextMed { get; set; }
    }


    /// <summary>
    /// Self-contained medical leg view with patient details, the route as single From and To
    /// strings, and flags; unlike LegMedContextRDTO, KM here is nullable.
    /// </summary>
    public class MedLegFlatRDTO
    {
        public long PkId { get; set; }
        public string CaseNo { get; set; }
        public string Status { get; set; }
        public string PatName { get; set; }
        public string PatLastName { get; set; }
        public string PatDOB { get; set; }
        public DateTime? PatReadyTime { get; set; }

        public string From { get; set; }
        public string To { get; set; }
        public string Acuity { get; set; }
        public string Appointment { get; set; }
        public string Diagnosis { get; set; }
        /// <summary>
        /// Not nullable, so a leg with no recorded delay reads 0.
        /// </summary>
        public int Delay { get; set; }
        public string DelayReason { get; set; }

        public string Equipment { get; set; }
        public string Escort { get; set; }

        public string Fleet { get; set; }

        public bool WaitAndReturn { get; set; }
        public bool Infectious { get; set; }
        public int? KM { get; set; }
        public bool MultiLoad { get; set; }
        public bool PTOCar { get; set; }

        public string Notes { get; set; }
    }

}
