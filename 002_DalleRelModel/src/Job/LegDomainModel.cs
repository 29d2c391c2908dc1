/*
 * Extends the base leg model with extra leg fields and turns a leg into a LegMobilityModel through
 * ToMM. ToMM copies fields across and swaps a departed status for the READY status name through
 * the unit of work. It also combines date and time parts into mobility date strings and serializes
 * the custom attributes to JSON. The unit of work given to the constructor must be set before ToMM
 * runs on a departed leg.
 */
using System;
using Infrastructure.Helpers;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Status;

namespace DalleRel.Model.Job
{
    public class LegDomainModel : LegBaseDomainModel
    {
        public LegDomainModel(IUnitOfWork uow)
        {
            // This constructor relies on the parameterless base constructor, so this assignment is
            // the only place _uow gets set on this path.
            _uow = uow;
        }

        // constructor
        public LegDomainModel(LegRDTO leg, IUnitOfWork uow) : base(leg, uow)
        {
            _uow = uow;
        }

        public bool? FinalLeg { get; set; }
        public string ConNote { get; set; }
        public Nullable<DateTime> DateBooked { get; set; }
        public string TimeFinishBy { get; set; }
        public Nullable<DateTime> DateTimeFinishBy { get; set; }
        public string ColorCode { get; set; }
        public int StatusSeq { get; set; }
        public string Notes { get; set; }

        public string POD { get; set; }
        public string PODSign { get; set; }

        public decimal ChargeQty { get; set; }
        public bool? InProcessOnly { get; set; }
        public Nullable<DateTime> DateCompletedFrom { get; set; }
        public Nullable<DateTime> DateCompletedTo { get; set; }
        public bool StatusReadOnly { get; set; }

        public long? ConsigneePkId { get; set; }

        #region Overrides

        /// <summary>
        /// Ignores whichConNote and always returns this leg's own ConNote.
        /// </summary>
        public override string ResolveConNote(string whichConNote = null)
        {
            return ConNote;
        }

        private string ResolveToMobilityAllowedStatus()
        {
            // departed statuses are reported to mobility as ready
            if (StatusType == enStatusType.Departed) // departed
            {
                // Looks up the status of type READY through the status repository and returns its
                // Name; every other status type falls through to the leg's own Status string. The
                // lookup needs _uow to be set.
                var ready = _uow.CreateDomainRepository<IStatusRepository>().GetByStatysType(enStatusType.READY);
                return ready.Name;
            }

            return Status;
        }

        #endregion

        // MM = mobility model
        public LegMobilityModel ToMM()
        {
            // The mobility ChargeQty comes from OnBoardQty, not from this class's ChargeQty.
            // DateTimeRequired and DateTimeCompleted each join a date with its time, passing
            // "12:00:00" with the "HH:mm:ss" format as extra arguments, before converting the
            // result to the mobility date string.
            var leg = new LegMobilityModel
            {
                PkID = PkId,
                JobItemID = ItemID,
                LegNo = LegNo,
                Seq = Seq,
                FleetNo = FleetNo,
                Status = ResolveToMobilityAllowedStatus(),
                SlotNo = SlotNo,
                SwingNo = SwingNo,
                MftNo = MftPkId,
                MftRef = MftRef,
                MftConNote = MftConNote,
                DispatchGroup = DispatchGroup,
                ServiceCode = ServiceCode,
                ChargeQty = OnBoardQty,
                LegType = LegType.ToString(),
                ConNote = ResolveConNote(),
                DateRequired = DateRequired.ToMobilityDateString(), 
                TimeRequired = TimeRequired,

                DateTimeRequired = DateTimeHelper.CombineDateAndTime(DateRequired, TimeRequired, "12:00:00", "HH:mm:ss").ToMobilityDateString(),
                DateTimeCompleted = DateTimeHelper.CombineDateAndTime(DateCompleted, TimeCompleted, "12:00:00", "HH:mm:ss").ToMobilityDateString(),

                FromAd = FromAd,
                FromName = FromName,

                ToAd = ToAd,
                ToName = ToName,

                ToLocation = Directions.ToSite,
                FromLocation = Directions.FromSite,

                Attributes = JsonHelper.SerializeObjectToJson(CustomDataAttributes),

                CreatedBy = CreatedBy,
                CreatedOn = CreatedOn.ToMobilitySystemDateString(),
                LastUpdatedBy = LastUpdatedBy,
                LastUpdatedOn = LastUpdatedOn.ToMobilitySystemDateString()
            };

            // Marks the new model as synced with the server before it is returned, so callers
            // receive it already in that state.
            leg.MarkAsSyncedWithServer();

            return leg;
        }
    }
}
