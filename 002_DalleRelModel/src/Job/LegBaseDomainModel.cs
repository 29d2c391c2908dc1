/*
 * Models one leg of a job item: where it goes, its status, fleet, manifest, dates, extras and
 * medical context, with persistence through the unit of work held in _uow. Every constructor
 * funnels into MinBaseConstructor, which sets identity, status, directions and rates before any
 * setter runs. Most setters compare old and new values and, on a change, call SetTrace and
 * AddHistory before writing, so each history entry carries the caller's trace. Status is kept as a
 * name plus a cached StatusRDTO in _statusType, which StatusRecord loads lazily and which
 * SetStatus and ResolveMobilityUpdate refresh. ToRDTO flattens the state for repositories and
 * events, and SaveChanges inserts or updates it.
 */
namespace DalleRel.Model.Job
{
    using Infrastructure;
    using Infrastructure.AppSettings;
    using Infrastructure.ExtensionMethods;
    using Infrastructure.Helpers;
    using Infrastructure.Security;
    using Infrastructure.Traceability;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Dallerel.Model.Data;
    using Dallerel.Model.Data.Attribute;
    using Dallerel.Model.Data.Config;
    using Dallerel.Model.Data.Extras;
    using Dallerel.Model.Data.Item;
    using Dallerel.Model.Data.JobLog;
    using Dallerel.Model.Data.Jobs;
    using Dallerel.Model.Data.Leg;
    using Dallerel.Model.Data.LegType;
    using Dallerel.Model.Data.Manifest;
    using Dallerel.Model.Data.Messages;
    using Dallerel.Model.Data.Service;
    using Dallerel.Model.Data.Status;
    using Dallerel.Model.Public.Jobs;
    using Dallerel.Model.Public.Legs;
    using DalleRel.Model._Common;
    using DalleRel.Model.API.Responses;
    using static DalleRel.Model.Config.DomainConfiguration;
    using DalleRel.Model.Consignee;
    using DalleRel.Model.Rating;
    using DalleRel.Model.Signature;
    using DalleRel.Model.User;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Dallerel.Model.Data.Base;
    using Dallerel.Model.Data.Store;
    using System.Linq.Expressions;
    using Dallerel.Model.Public.Extras;

    /// <summary>
    /// Leg domain entity; several members read _uow, which only MinBaseConstructor assigns, so an
    /// instance made with the parameterless constructor has no unit of work until something else
    /// supplies one.
    /// </summary>
    public class LegBaseDomainModel : DomainModelBase
    {
        #region Private members

        /// <summary>
        /// Extras
        /// </summary>
        private List<ExtraRDTO> _extras = new List<ExtraRDTO>();

        /// <summary>
        /// Parent job instance
        /// </summary>
        private JobRDTO _parentJob = new JobRDTO();

        /// <summary>
        /// Medical context member
        /// </summary>
        private LegMedContextRDTO ContextMed { get; set; } = new LegMedContextRDTO();

        /// <summary>
        /// Parent leg reference
        /// </summary>
        private string _legConNote;

        /// <summary>
        /// Parent item reference
        /// </summary>
        private string _itemConNote;

        #endregion Private members

        #region Default

        /// <summary>
        /// Empty constructor: no status, directions or unit of work are set, so StatusRecord, Item
        /// and every repository-backed member need those supplied first.
        /// </summary>
        public LegBaseDomainModel()
        {
        }
        #endregion Default

        #region From Job Booking Request

        #region public LegBaseDomainModel(long jobPkId, long itemPkId, int itemNo, int legNo, JobBookingRequestDTO request, StatusRDTO newStatus, IUserContextDM context, IUnitOfWork uow, out Response validation)

        /// <summary>
        /// Leg constructor for job booking from request
        /// </summary>
        /// <param name="jobPkId"></param>
        /// <param name="itemPkId"></param>
        /// <param name="itemNo"></param>
        /// <param name="legNo"></param>
        /// <param name="request"></param>
        /// <param name="newStatus"></param>
        /// <param name="context"></param>
        /// <param name="uow"></param>
        /// <param name="validation"></param>
        public LegBaseDomainModel(long jobPkId,
            long itemPkId,
            int itemNo,
            int legNo,
            JobBookingRequestDTO request,
            StatusRDTO newStatus,
            IUserContextDM context,
            IUnitOfWork uow,
            out Response validation)
        {
            // Booking-request constructor: builds the leg from the request, validates it, and
            // saves the leg and then its extras only when validation passes; the out parameter
            // reports the result. Its trace is built from the request and the caller's resolved
            // identity and is shared by every setter below.
            var trace = new Trace(request, context.ResolveIdentity());
            // Process name handed to DoFirstLegToUpdate and SetDateFinishBy, so their history
            // entries name this constructor.
            var fromFuncName = "LegBaseDomainModel_JobBookingRequestDTO_Constructor";

            if (newStatus == null)
            {
                // A missing status falls back to the BookedPending record, so newStatus.Name and
                // the cached record passed below are never taken from a null argument.
                newStatus = uow.CreateDomainRepository<IStatusRepository>().GetByStatysType(enStatusType.BookedPending);
            }

            // This must run first, because it assigns _uow and Directions, which
            // DoFirstLegToUpdate and the repository calls below rely on. request.LegId becomes
            // PkId, so a request carrying an id makes the setters below write history; passing
            // statusType makes MinBaseConstructor use newStatus.Name and cache the record.
            MinBaseConstructor(request.LegId,
                               jobPkId,
                               itemPkId,
                               itemNo,
                               legNo,
                               uow,
                               newStatus.Name,
                               new Direction(request),
                               trace,
                               statusType: newStatus);

            // Assigned directly rather than through SetSlotNo, so no history entry is written for
            // the slot at booking.
            SlotNo = request.SlotNo;

            // An out parameter must be assigned on every path; this value is replaced by the
            // ValidateState result further down.
            validation = Response.Good;

            DispatchGroup = request.DispatchGroup;

            // Rebuilds the "to" side of Directions from the request; for a back-office user on leg
            // 1 with FirsLegDeliverToPkId set, the first-leg delivery location is used instead.
            DoFirstLegToUpdate(request, context, trace, fromFuncName);

            // ConsNo is only touched when a con note was sent, so a null ConNote leaves it unset.
            if (request.ConNote != null)
            {
                ConsNo = request.ConNote.ToString();
            }

            // SetDateFinishBy also derives TimeFinishBy from the time of day of the value, and
            // writes history only when PkId already holds a value.
            if (request.LegDateFinishedBy.HasValue)
            {
                SetDateFinishBy(request.LegDateFinishedBy, trace, fromFuncName);
            }

            // Date and time are copied as sent, without SetDateRequired, so TimeRequired is not
            // derived from the date; when LegDateRequired is null, LegTimeRequired is not copied
            // either.
            if (request.LegDateRequired.HasValue)
            {
                this.DateRequired = request.LegDateRequired;
                this.TimeRequired = request.LegTimeRequired;
            }

            // Only the medical app maps the public medical context; other apps keep the empty
            // LegMedContextRDTO set by the field initialiser.
            if (context.ResolveApp() == enApp.JobPlus_Med)
            {
                ReampContext(request.LegContextMed);
            }

            // The leg and its extras are saved only when valid, since an extra needs the leg id.
            validation = this.ValidateState();

            // AddAndSave returns the stored id, which replaces any PkId taken from request.LegId;
            // SaveExtra below needs PkId.Value for LegPkId.
            if (validation.OK)
            {
                this.PkId = _uow.CreateDomainRepository<ILegRepository>()
                    .AddAndSave(ToRDTO());
            }

            // The repository is created once and shared by every SaveExtra call, so each extra
            // does not create its own.
            IExtraRepository legExtraRepo =
                    _uow.CreateDomainRepository<IExtraRepository>();

            // A failed validation skips the extras entirely, since the leg was not saved and has
            // no id for them to reference.
            if (validation.OK && request.Extras != null)
            {
                foreach (ExtrasDTO exDTO in request.Extras)
                {
                    // No service list is passed, so each SaveExtra call loads the full service
                    // list itself; an extra type with no matching service code makes SaveExtra
                    // throw.
                    SaveExtra(exDTO, legExtraRepo);
                }
            }
        }
        #endregion public LegBaseDomainModel(long jobPkId, long itemPkId, int itemNo, int legNo, JobBookingRequestDTO request, StatusRDTO newStatus, IUserContextDM context, IUnitOfWork uow, out Response validation)

        #region public LegBaseDomainModel(long jobPkId, long itemPkId, int itemNo, int legNo, JobItemManifestRequestDTO request, StatusRDTO newStatus, IUserContextDM context, IUnitOfWork uow, Trace trace, out Response validation)

        /// <summary>
        /// Leg constructor for manifest
        /// </summary>
        /// <param name="jobPkId"></param>
        /// <param name="itemPkId"></param>
        /// <param name="itemNo"></param>
        /// <param name="legNo"></param>
        /// <param name="request"></param>
        /// <param name="newStatus"></param>
        /// <param name="context"></param>
        /// <param name="uow"></param>
        /// <param name="trace"></param>
        /// <param name="validation"></param>
        public LegBaseDomainModel(long jobPkId,
            long itemPkId,
            int itemNo,
            int legNo,
            JobItemManifestRequestDTO request,
            StatusRDTO newStatus,
            IUserContextDM context,
            IUnitOfWork uow,
            Trace trace,
            out Response validation)
        {
            // Manifest-item constructor: same flow as the booking constructor but takes the
            // caller's trace and sets branch, service code, booking time and required date from
            // the manifest item; it saves the leg when validation passes and has no extras. This
            // name tags the finish-by history entries below.
            var fromFuncName = "LegBaseDomainModel_JobBookingRequestDTO_Constructor";

            if (newStatus == null)
            {
                // As in the booking constructor, a null status defaults to the BookedPending
                // record.
                newStatus = uow.CreateDomainRepository<IStatusRepository>().GetByStatysType(enStatusType.BookedPending);
            }

            // Runs first for _uow, PkId (from request.LegId), status and Directions; no date or
            // fleet is passed here, so those are applied by the steps below.
            MinBaseConstructor(request.LegId,
                               jobPkId,
                               itemPkId,
                               itemNo,
                               legNo,
                               uow,
                               newStatus.Name,
                               new Direction(request),
                               trace,
                               statusType: newStatus);

            // The out value is assigned here and then replaced by ValidateState.
            validation = Response.Good;

            DispatchGroup = request.DispatchGroup;

            // Branch has a private setter; this constructor and the LegRDTO constructor are the
            // only places it is set.
            Branch = request.Branch;

            ServiceCode = request.ServiceCode;

            // The item reference becomes the leg's ConsNo; a null reference leaves ConsNo unset.
            if (request.ItemRefNo != null)
            {
                ConsNo = request.ItemRefNo.ToString();
            }

            // A manifest-created leg always starts unwatched.
            Watch = false;

            // _isFinalLeg starts as null, and null differs from false, so this assigns false;
            // history is written only when request.LegId gave the leg a PkId.
            this.SetIsFinal(false, trace);

            // The booked date is today's date at midnight; the booked time keeps the time of day.
            DateBooked = DateTime.Now.Date;

            TimeBooked = DateTime.Now;

            // Required date and time are taken as sent, without SetDateRequired, so no history is
            // written and TimeRequired is not derived from the date.
            DateRequired = request.DateRequired;

            TimeRequired = request.TimeRequired;

            // Only a supplied finish-by date is applied; a null leaves DateFinishBy unset.
            if (request.DateFinishBy.HasValue)
            {
                SetDateFinishBy(request.DateFinishBy, trace, fromFuncName);
            }

            // Medical context is mapped only for the medical app, as in the booking constructor.
            if (context.ResolveApp() == enApp.JobPlus_Med)
            {
                ReampContext(request.LegContextMed);
            }

            // The leg is saved only when validation passes; otherwise PkId keeps the value from
            // request.LegId.
            validation = this.ValidateState();

            if (validation.OK)
            {
                // The id returned by AddAndSave replaces PkId.
                this.PkId = _uow.CreateDomainRepository<ILegRepository>()
                    .AddAndSave(ToRDTO());
            }
        }
        #endregion public LegBaseDomainModel(long jobPkId, long itemPkId, int itemNo, int legNo, JobItemManifestRequestDTO request, StatusRDTO newStatus, IUserContextDM context, IUnitOfWork uow, Trace trace, out Response validation)
        #endregion From Job Booking Request

        #region From Leg RDTO

        #region public LegBaseDomainModel(LegRDTO leg, IUnitOfWork uow)

        /// <summary>
        /// Rehydrates a leg from a stored LegRDTO. The LegRDTO itself is passed as the trace, so
        /// the leg's trace stamps come from the stored record, and fields are assigned directly, so
        /// nothing is written to history.
        /// </summary>
        public LegBaseDomainModel(LegRDTO leg, IUnitOfWork uow)
        {
            // No fromRate or toRate is passed, so MinBaseConstructor looks up RateAs from the
            // consignor and consignee ids; the stored rates assigned further down then replace
            // those lookups.
            this.MinBaseConstructor(leg.PkId,
                                    leg.JobId,
                                    leg.ItemId,
                                    leg.ItemNo,
                                    leg.LegNo,
                                    uow,
                                    leg.Status,
                                    new Direction(leg),
                                    leg,
                                    statusType: leg.StatysType,
                                    legConNote: leg.LegConNote,
                                    itemConNote: leg.ItemConNote,
                                    legType: leg.LegType);

            // Assigned directly, so a stored null stays null: IsFinal reads false, yet
            // SetIsFinal(false) would still see a change and record one.
            this._isFinalLeg = leg.IsFinal;

            this.FleetNo = leg.FleetNo;

            this.SwingNo = leg.SwingNo;

            this.Driver = leg.Driver;

            // The stored Weight lands in the private Weigth property, and ToRDTO copies it back
            // out.
            this.Weigth = leg.Weight;

            this.Qty = leg.Qty;

            this.Cubic = leg.Cubic;

            // The stored MftNo is the manifest's primary key; the manifest's reference text
            // arrives separately as MftRef.
            this.MftPkId = leg.MftNo;

            this.MftRef = leg.MftRef;

            this.SlotNo = leg.SlotNo;

            this.DispatchGroup = leg.DispatchGroup;

            this.ServiceCode = leg.ServiceCode;

            this.Branch = leg.Branch;

            this.OnBoardQty = leg.OnBoardQty;

            this.DateCompleted = leg.DateCompleted;

            this.TimeCompleted = leg.TimeCompleted;

            // DateRequired is assigned directly, bypassing SetDateRequired, so the stored
            // TimeRequired is kept as it is rather than re-derived.
            DateRequired = leg.DateRequired;

            this.TimeRequired = leg.TimeRequired;

            DateFinishBy = leg.DateFinishBy;

            TimeFinishBy = leg.TimeFinishBy;

            // The stored sub-status is turned into text and parsed by ToEnum; this reverses the
            // short casts ToRDTO applies to FromStatus and ToStatus.
            this.FromStatus = leg.FromStatus.ToString().ToEnum<enSubStatus>();

            this.ToStatus = leg.ToStatus.ToString().ToEnum<enSubStatus>();

            // Overwrites the rate that MinBaseConstructor may have looked up, so the stored rates
            // always win, including when they are null.
            this.FromRate = leg.FromRate;

            this.ToRate = leg.ToRate;

            // The stored context object is assigned by reference, so SetMedicalDate edits that
            // same object.
            this.ContextMed = leg.ContextMed;

            if (leg.CustomDataAttributes != null)
            {
                // Attributes are keyed by Name; ToDictionary throws ArgumentException if two
                // stored attributes share a name.
                this.CustomDataAttributes = leg.CustomDataAttributes
                    .ToDictionary(a => a.Name, a => a);
            }
            else
            {
                // A null list becomes an empty dictionary, so ContainsKey and indexing in
                // ResolveMobilityUpdate and the Select in ToRDTO work without null checks.
                this.CustomDataAttributes = new Dictionary<string, AttributeRDTO>();
            }

            this.Attributes = leg.Attributes;

            // SaveExtra searches and edits this list to find existing extras and avoid duplicates,
            // so it must hold the leg's stored extras.
            _extras = leg.Extras;
        }
        #endregion public LegBaseDomainModel(LegRDTO leg, IUnitOfWork uow)

        #region public LegBaseDomainModel(long? pkId, long jobId, long itemId, int itemNo, int legNo, IUnitOfWork uow, string status, Direction directions, ITraceable trace, StatusRDTO statusType = null, int? mftNo = null, string swingNo = null, decimal? onBoardQty = null, string legConNote = null, string itemConNote = null, enLegType legType = enLegType.Transport, DateTime? dateRequired = null, string fleet = null, string dispatchGroup = null)

        /// <summary>
        /// Constructor from explicit values: forwards everything to MinBaseConstructor. Rates
        /// cannot be passed, so they are always looked up from the consignor and consignee ids in
        /// directions; a dateRequired goes through SetDateRequired, which writes history when pkId
        /// is set.
        /// </summary>
        public LegBaseDomainModel(long? pkId,
                                    long jobId,
                                    long itemId,
                                    int itemNo,
                                    int legNo,
                                    IUnitOfWork uow,
                                    string status,
                                    Direction directions,
                                    ITraceable trace,
                                    StatusRDTO statusType = null,
                                    int? mftNo = null,
                                    string swingNo = null,
                                    decimal? onBoardQty = null,
                                    string legConNote = null,
                                    string itemConNote = null,
                                    enLegType legType = enLegType.Transport,
                                    DateTime? dateRequired = null,
                                    string fleet = null,
                                    string dispatchGroup = null)
        {
            this.MinBaseConstructor(pkId,
                                    jobId,
                                    itemId,
                                    itemNo,
                                    legNo,
                                    uow,
                                    status,
                                    directions,
                                    trace,
                                    statusType: statusType,
                                    mftNo: mftNo,
                                    swingNo: swingNo,
                                    onBoardQty: onBoardQty,
                                    legConNote: legConNote,
                                    itemConNote: itemConNote,
                                    legType: legType,
                                    dateRequired: dateRequired,
                                    fleet: fleet,
                                    dispatchGroup: dispatchGroup);
        }
        #endregion public LegBaseDomainModel(long? pkId, long jobId, long itemId, int itemNo, int legNo, IUnitOfWork uow, string status, Direction directions, ITraceable trace, StatusRDTO statusType = null, int? mftNo = null, string swingNo = null, decimal? onBoardQty = null, string legConNote = null, string itemConNote = null, enLegType legType = enLegType.Transport, DateTime? dateRequired = null, string fleet = null, string dispatchGroup = null)
        #endregion
        #region Events

        /// <summary>
        /// Bus event raised by AssignManifest through _uow.DomainEventBus: once with IsUnaassign
        /// true for the manifest the leg leaves, and once with it false for the manifest it joins.
        /// </summary>
        public class LegAssignManifestEvent : IBusEvent
        {
            /// <summary>
            /// Set only by the constructor, so the manifest id stays fixed once the event exists.
            /// </summary>
            public long ManifestId { get; private set; }

            /// <summary>
            /// The leg's unit of work travels with the event, so whatever handles it can work in
            /// the same _uow.
            /// </summary>
            public IUnitOfWork UOW { get; set; }

            public ITraceable Trace { get; set; }

            /// <summary>
            /// A ToRDTO snapshot taken at dispatch time; for the unassign event it still shows the
            /// old manifest id.
            /// </summary>
            public LegRDTO Leg { get; set; }

            /// <summary>
            /// True means the leg is leaving ManifestId, false means it is joining it.
            /// </summary>
            public bool IsUnaassign { get; set; }

            public LegAssignManifestEvent(long manifestId,
                                            IUnitOfWork uow,
                                            LegRDTO leg,
                                            ITraceable trace,
                                            bool isUnnasigned = false)
            {
                ManifestId = manifestId;
                UOW = uow;
                Trace = trace;
                Leg = leg;
                IsUnaassign = isUnnasigned;
            }
        }
        #endregion
        #region Sub status

        /// <summary>
        /// Leg sub status
        /// </summary>
        public enum enSubStatus
        {
            /// <summary>
            /// Unknown (0) is the value FromStatus and ToStatus hold on a new leg until a LegRDTO
            /// or UpdateSubStatus sets them; the numbers are what ToRDTO stores as short.
            /// </summary>
            [Description("none")]
            Unknown = 0,

            /// <summary>
            /// Each Description holds a colour name for the sub-status.
            /// </summary>
            [Description("red")]
            NotReady = 1,

            [Description("yellow")]
            Pending = 2,

            [Description("green")]
            Available = 3
        }
        #endregion Sub status
        #region Public properties

        /// <summary>
        /// Entity code stamped on the ChangeTrace records ResolveMobilityUpdate builds.
        /// </summary>
        public override int EntityType { get { return (int)DalleRel.Model._Base.enDomaiModels.Leg; } }

        /// <summary>
        /// Job id
        /// </summary>
        public long JobID { get; set; }

        /// <summary>
        /// Item id
        /// </summary>
        public long ItemID { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        private decimal? Weigth { get; set; }

        /// <summary>
        /// Cubic
        /// </summary>
        private decimal? Cubic { get; set; }

        /// <summary>
        /// Qty
        /// </summary>
        private decimal? Qty { get; set; }

        /// <summary>
        ///  Parant item no
        /// </summary>
        public int ItemNo { get; set; }

        /// <summary>
        /// Set through MinBaseConstructor, which maps 0 to 1, or through SetLegNo, which stores the
        /// value as given.
        /// </summary>
        public int LegNo { get; set; }
        /// <summary>
        /// Cached status record: null until passed in or loaded by StatusRecord; SetStatus and
        /// ResolveMobilityUpdate replace it when they change Status.
        /// </summary>
        private StatusRDTO _statusType;

        /// <summary>
        /// Loads the record by the Status name on first read and keeps it. It needs _uow to be
        /// assigned, and a direct write to Status without resetting _statusType leaves this
        /// returning the old record.
        /// </summary>
        private StatusRDTO StatusRecord => _statusType ?? (_statusType = _uow.CreateDomainRepository<IStatusRepository>().Get(this.Status));

        public int? Seq { get; set; }

        public string ConsNo { get; set; }

        /// <summary>
        /// Compared with configured groups in IsStoreAcceptLeg and IsStoreReleaseLeg, and cleared
        /// by NewCopy.
        /// </summary>
        public string DispatchGroup { get; set; }

        /// <summary>
        /// Branch
        /// </summary>
        public string Branch { get; private set; }

        /// <summary>
        /// Service code
        /// </summary>
        public string ServiceCode { get; set; }

        /// <summary>
        /// Defaults to Transport through MinBaseConstructor; ParkedAtStore drives IsStoreLeg,
        /// IsActive and IsTransportLeg.
        /// </summary>
        public enLegType LegType { get; set; }

        public bool Watch { get; set; }

        /// <summary>
        /// Status type code
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Status type for leg
        /// </summary>
        public enStatusType StatusType
        {
            get
            {
                // The status is loaded once and cached. SetStatus and a mobile update refresh it
                // with the status they set.
                return StatusRecord.Type;
            }
        }

        /// <summary>
        /// Private setter: changes go through UpdateSubStatus, which records history.
        /// </summary>
        public enSubStatus FromStatus { get; private set; }

        public enSubStatus ToStatus { get; private set; }

        /// <summary>
        /// Consignor rate, looked up in MinBaseConstructor or copied from a stored leg.
        /// </summary>
        public string FromRate { get; private set; }

        public string ToRate { get; private set; }

        /// <summary>
        /// Valid Manifest or transport con note
        /// </summary>
        public string MftConNote { get; set; }

        /// <summary>
        /// Holds the manifest's MftNo text; AssignManifest sets it together with MftPkId and clears
        /// it on unassign.
        /// </summary>
        public string MftRef { get; set; }

        /// <summary>
        /// Null means the leg is on no manifest; SetFleet uses it to check the fleet against the
        /// manifest carrier.
        /// </summary>
        public int? MftPkId { get; set; }

        public string SlotNo { get; set; }

        /// <summary>
        /// Carrier
        /// </summary>
        public string FleetNo { get; set; }

        /// <summary>
        /// Changed through SetTrailer, so a trailer assignment is stored here.
        /// </summary>
        public string SwingNo { get; set; }

        /// <summary>
        /// Changed through SetDriver in ResolveFleetAndManifesAssignCommand.
        /// </summary>
        public string Driver { get; set; }

        /// <summary>
        /// On Board Qty
        /// </summary>
        public decimal? OnBoardQty { get; set; }

        /// <summary>
        /// Date Booked
        /// </summary>
        public DateTime? DateBooked { get; set; }

        /// <summary>
        /// Time Booked
        /// </summary>
        public DateTime? TimeBooked { get; set; }

        /// <summary>
        /// Date Required
        /// </summary>
        public DateTime? DateRequired { get; set; }

        /// <summary>
        /// Time Required
        /// </summary>
        public string TimeRequired { get; set; }

        /// <summary>
        /// Finish By Date
        /// </summary>
        public DateTime? DateFinishBy { get; set; }

        /// <summary>
        /// Text time of day in HH:mm:ss form, derived by SetDateFinishBy or copied as sent from a
        /// stored leg or manifest item.
        /// </summary>
        public string TimeFinishBy { get; set; }

        /// <summary>
        /// Date Completed
        /// </summary>
        public DateTime? DateCompleted { get; set; }

        /// <summary>
        /// Time Completed
        /// </summary>
        public string TimeCompleted { get; set; }

        /// <summary>
        /// From Ad and Name
        /// </summary>
        public string FromAd { get; set; }

        /// <summary>
        /// From Ad and Name
        /// </summary>
        public string FromName { get; set; }

        /// <summary>
        /// To Ad and Name
        /// </summary>
        public string ToAd { get; set; }

        /// <summary>
        /// To Ad and Name
        /// </summary>
        public string ToName { get; set; }

        /// <summary>
        /// cross site symetric directions
        /// </summary>
        public Direction Directions { get; set; }

        /// <summary>
        /// Attribute collection
        /// </summary>
        public IDictionary<string, AttributeRDTO> CustomDataAttributes { get; private set; }

        /// <summary>
        /// Attribute collection
        /// </summary>
        public IList<AttributeRDTO> Attributes { get; private set; } = new List<AttributeRDTO>();

        #endregion

        #region Public results

        public string GetReference()
        {
            // Joins JobID, ItemNo and LegNo with dashes: job 1205, item 2, leg 3 gives "1205-2-3";
            // SetFleet uses it in its error text.
            return string.Format("{0}-{1}-{2}", JobID, ItemNo, LegNo);
        }

        /// <summary>
        /// Parent item cache, filled on first read of Item.
        /// </summary>
        private ItemDM _parentItem;

        public ItemDM Item
        {
            get
            {
                // Loads the item by ItemID once and wraps it with the same unit of work, so later
                // reads reuse the object.
                if (_parentItem == null)
                {
                    _parentItem = new ItemDM(_uow.CreateDomainRepository<IItemRepository>().Get(this.ItemID), _uow);
                }

                return _parentItem;
            }
        }

        /// <summary>
        /// Gets the status
        /// </summary>
        public bool IsLive
        {
            get
            {
                // Reading StatusType can trigger the lazy status load.
                switch (StatusType)
                {
                    // Cancelled, done and cancelled-at-store legs are not live; any other status,
                    // including one added later to the enum, counts as live.
                    case enStatusType.CANCELLED:
                    case enStatusType.DONE:
                    case enStatusType.CancelledAtStore:
                        return false;

                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Checks if leg is a transport leg
        /// </summary>
        public bool IsTransportLeg
        {
            get
            {
                // Only a parked-at-store leg is not a transport leg.
                switch (LegType)
                {
                    case enLegType.ParkedAtStore:
                        return false;

                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Checks if leg is active
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Active means both parked at store and currently in store; any other combination
                // is inactive.
                if (this.LegType == enLegType.ParkedAtStore
                        && this.StatusType == enStatusType.InStore)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsFirst
        {
            get
            {
                // Only leg 1 is first; MinBaseConstructor turns a leg number of 0 into 1, so such
                // a leg is also first.
                return this.LegNo == 1;
            }
        }

        /// <summary>
        /// Nullable so ToRDTO can store null when no value was ever set.
        /// </summary>
        private bool? _isFinalLeg;

        public bool IsFinal
        {
            get
            {
                // Null reads as false.
                return _isFinalLeg.GetValueOrDefault(false);
            }
        }

        /// <summary>
        /// Picks the con note: with the Item option it returns the item's con note; otherwise leg 1
        /// (or lower) uses the item's and later legs their own, so leg 3 with no option returns
        /// _legConNote. Virtual, so a subclass can choose differently.
        /// </summary>
        public virtual string ResolveConNote(string whichConNote = null)
        {
            if (whichConNote == ProgramOption.WhichConNote.Values.Item)
            {
                return _itemConNote;
            }

            return LegNo <= 1
                ? _itemConNote
                : _legConNote;
        }

        public bool IsStoreLeg
        {
            get
            {
                // Store legs are identified purely by leg type.
                if (this.LegType == enLegType.ParkedAtStore)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Applies a later manifest item to an existing leg, logging date and quantity changes as
        /// job log entries as well as history.
        /// </summary>
        internal void UpdateFromManifestRequestItem(JobItemManifestRequestDTO requestItem,
                                                        IUserContextDM userContext,
                                                        ITraceable trace)
        {
            // The old date is kept before SetDateRequired overwrites it, for the log text below.
            var oldDateRequired = this.DateRequired;

            // SetDateRequired also derives TimeRequired from the new value's time of day; the
            // request's own TimeRequired replaces that further down.
            this.SetDateRequired(requestItem.DateRequired,
                                    trace);

            // A log entry is written only when a date was already present and the request brings a
            // different one; setting the first date is not logged.
            if (oldDateRequired.HasValue)
            {
                if (oldDateRequired != requestItem.DateRequired)
                {
                    CreateJobLogEntry(trace, $"Required date updated from incoming manifest from {oldDateRequired} to {this.DateRequired}");
                }
            }

            this.TimeRequired = requestItem.TimeRequired;

            // A ChargeQty of 0 is read as "not sent" and leaves OnBoardQty alone; for example
            // ChargeQty 5 against OnBoardQty null updates it and logs from empty to 5.
            if (requestItem.ChargeQty != 0)
            {
                if (requestItem.ChargeQty != this.OnBoardQty)
                {
                    var oldChargeQty = this.OnBoardQty;

                    this.OnBoardQty = requestItem.ChargeQty;

                    CreateJobLogEntry(trace, $"Charge Qty (Expected total) updated by received manifest from {oldChargeQty} to {this.OnBoardQty}");
                }
            }

            // The finish-by date is only touched when the request carries one.
            if (requestItem.DateFinishBy.HasValue)
            {
                var oldDateFinishBy = this.DateFinishBy;

                this.SetDateFinishBy(requestItem.DateFinishBy, trace);

                // SetDateFinishBy assigns only on a real change, so this comparison matches it and
                // logs only then.
                if (oldDateFinishBy != this.DateFinishBy)
                {
                    CreateJobLogEntry(trace, $"Deliver By/Finish changed from {oldDateFinishBy} to {DateFinishBy}");
                }
            }

            // Applied even when no finish-by date came, so it replaces the time SetDateFinishBy
            // derived and a null here clears the stored time.
            this.TimeFinishBy = requestItem.TimeFinishBy;
        }

        /// <summary>
        /// Adds a free-text job log row tied to this leg; unlike the SetStatus entry it carries no
        /// status, truck or event type, and LegId is null for an unsaved leg.
        /// </summary>
        private void CreateJobLogEntry(ITraceable trace, string Notes)
        {
            var newJobLog = new JobLogRDTO()
            {
                JobId = this.JobID,

                ItemNo = this.ItemNo,

                LegNo = this.LegNo,

                LegId = this.PkId,

                Notes = Notes,

                DateStamp = DateTime.Now
            };

            // The log row takes its created and updated stamps from the caller's trace.
            newJobLog.SetTrace(trace);

            this._uow.CreateDomainRepository<IJobLogRepository>()
                .Add(newJobLog);
        }

        /// <summary>
        /// Checks if leg is store accept
        /// </summary>
        /// <param name="acceptToStoreDispacthGroup">Optional override to storage dispatch group</param>
        /// <returns></returns>
        public bool IsStoreAcceptLeg(string acceptToStoreDispacthGroup = null)
        {
            // Without an override, the group comes from configuration; the null-conditional makes
            // a missing setting null, which the check below treats as "not a store accept leg".
            if (string.IsNullOrWhiteSpace(acceptToStoreDispacthGroup))
            {
                acceptToStoreDispacthGroup = _uow.CreateDomainRepository<IConfigRepository>()
                                                .Find(DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreAccept.Details.GroupName,
                                                        DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreAccept.Details.KeyName)?
                                                .Value;
            }

            // All three must hold: a group is known, the leg is ParkedAtStore, and DispatchGroup
            // equals the group exactly, since string != is an ordinal, case-sensitive comparison.
            if (string.IsNullOrWhiteSpace(acceptToStoreDispacthGroup)
                    || !this.IsStoreLeg
                        || this.DispatchGroup != acceptToStoreDispacthGroup)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if leg is store release
        /// </summary>
        /// <param name="releaseFromStoreDispacthGroup">Optional override to release dispatch group</param>
        /// <returns></returns>
        public bool IsStoreReleaseLeg(string releaseFromStoreDispacthGroup = null)
        {
            // Same rule as IsStoreAcceptLeg, against the configured release group instead of the
            // accept group.
            if (string.IsNullOrWhiteSpace(releaseFromStoreDispacthGroup))
            {
                releaseFromStoreDispacthGroup = _uow.CreateDomainRepository<IConfigRepository>()
                                                .Find(DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreRelease.Details.GroupName,
                                                        DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreRelease.Details.KeyName)?
                                                .Value;
            }

            // A blank group, a non-store leg or a differing dispatch group gives false.
            if (string.IsNullOrWhiteSpace(releaseFromStoreDispacthGroup)
                    || !this.IsStoreLeg
                        || this.DispatchGroup != releaseFromStoreDispacthGroup)
            {
                return false;
            }

            return true;
        }

        private void SetTrailer(string trailer,
                                    ITraceable trace,
                                    string process = null)
        {
            // Only a real change is traced and recorded; passing null clears the trailer.
            if (this.SwingNo != trailer)
            {
                SetTrace(trace);

                AddHistory("SwingNo",
                            this.SwingNo,
                            trailer,
                            process);

                this.SwingNo = trailer;
            }
        }

        private void SetDriver(string driver,
                                    ITraceable trace,
                                    string process = null)
        {
            // Same change-only rule as SetTrailer, applied to Driver.
            if (this.Driver != driver)
            {
                SetTrace(trace);

                AddHistory("Driver",
                            this.Driver,
                            driver,
                            process);

                this.Driver = driver;
            }
        }

        /// <summary>
        /// Changes the fleet, refusing when CanChangeFleet objects or the leg's manifest has
        /// another carrier; those refusals return Bad and leave FleetNo as it was.
        /// </summary>
        private Response SetFleet(string fleetNo,
                                    ITraceable trace,
                                    Func<int, IManifestSimpleRDTO> manifestFinderById,
                                    string process = null)
        {
            Response res = Response.Good;

            // Default process name for history when the caller gives none.
            if (process == null)
            {
                process = "SetFleet";
            }

            // An unchanged fleet returns Good without calling CanChangeFleet, so re-sending the
            // current fleet succeeds even on a dispatched leg.
            if (this.FleetNo != fleetNo)
            {
                // Fleet changes are blocked while the leg is dispatched or being revoked.
                res = this.CanChangeFleet();

                if (res.NotOK)
                {
                    return res;
                }

                // Clearing the fleet skips the manifest check, so a manifested leg can lose its
                // fleet if CanChangeFleet allows it.
                if (fleetNo != null)
                {
                    if (this.MftPkId.HasValue)
                    {
                        // The caller supplies the lookup, so this model does not read manifests
                        // itself.
                        IManifestSimpleRDTO mft = manifestFinderById(this.MftPkId.Value);

                        if (mft == null)
                        {
                            // An id that the lookup cannot resolve throws rather than returning
                            // Bad; the message includes PkId.Value.
                            throw new ArgumentException($"Invalid manifest PkId [{this.MftPkId.Value}] by leg [{this.PkId.Value}]");
                        }

                        // A leg on a manifest whose Carrier is "T12" cannot be given fleet "T07";
                        // the Bad response names both, and FleetNo is unchanged.
                        if (mft.Carrier != fleetNo)
                        {
                            return Response.Bad("Unable to set fleet [" + fleetNo + "]!"
                                + " Leg [" + GetReference()
                                + "] is assigned to manifest [" + mft.MftNo + "]"
                                + " with different fleet [" + mft.Carrier + "]!");
                        }
                    }
                }

                SetTrace(trace);

                // History is written before the assignment so it captures the old fleet value.
                AddHistory("FleetNo",
                           this.FleetNo,
                           fleetNo,
                           process);

                this.FleetNo = fleetNo;
            }

            return res;
        }

        /// <summary>
        /// Moves the leg onto a manifest (or off one when newManifestPkId is null), aligning its
        /// fleet with the manifest carrier and announcing the change on the domain event bus.
        /// </summary>
        private Response AssignManifest(int? newManifestPkId,
                                            ITraceable trace,
                                            Func<int, IManifestSimpleRDTO> manifestFinderById,
                                            string process = null)
        {
            if (process == null)
            {
                process = "AssignManifest";
            }

            // The same manifest id is a no-op and returns Good.
            if (this.MftPkId != newManifestPkId)
            {
                IManifestSimpleRDTO mft = null;

                if (newManifestPkId.HasValue)
                {
                    // An unknown manifest id returns Bad before anything is changed or dispatched.
                    mft = manifestFinderById(newManifestPkId.Value);

                    if (mft == null)
                    {
                        return Response.Bad($"Manifest with Id [{newManifestPkId}] is not know to the system!");
                    }
                }

                // The previous id and reference are kept so a failed fleet change below can
                // restore them.
                var lastMftPkId = this.MftPkId;

                var lastMftRef = this.MftRef;

                if (this.MftPkId.HasValue)
                {
                    // The old manifest is told first, and the snapshot still shows the old
                    // MftPkId.
                    _uow.DomainEventBus.DispatchEvent(new LegAssignManifestEvent(this.MftPkId.Value, _uow, this.ToRDTO(), trace, isUnnasigned: true));
                }

                this.MftPkId = newManifestPkId;

                // MftRef becomes null when unassigning, since mft stays null.
                this.MftRef = mft?.MftNo;

                if (mft != null)
                {
                    if (this.FleetNo != mft.Carrier)
                    {
                        // MftPkId already holds the new manifest here, so SetFleet's carrier check
                        // compares the carrier with itself and passes; only CanChangeFleet can
                        // refuse.
                        Response fleetRes = SetFleet(mft.Carrier, trace, manifestFinderById, process);

                        if (fleetRes.NotOK)
                        {
                            // On refusal the manifest id and reference go back to what they were,
                            // and the fleet error is returned.
                            this.MftPkId = lastMftPkId;

                            this.MftRef = lastMftRef;

                            return fleetRes;
                        }
                    }

                    // adding the manifested item to the
                    // list of manifested items on MFT
                    _uow.DomainEventBus.DispatchEvent(new LegAssignManifestEvent(newManifestPkId.Value, _uow, this.ToRDTO(), trace, isUnnasigned: false));
                }

                SetTrace(trace);

                // A null id's ToString gives an empty string, so moving off manifest 12 records
                // "12" to "".
                AddHistory("MftPkId",
                           lastMftPkId.ToString(),
                           newManifestPkId.HasValue ? newManifestPkId.ToString() : string.Empty,
                           process);
            }

            return Response.Good;
        }

        /// <summary>
        /// Looks up the status record for the enum value and delegates to the record overload.
        /// </summary>
        public void SetStatus(enStatusType newStatus,
                                ITraceable trace,
                                long? gpsPkId = null,
                                string process = null,
                                bool forceOverride = false)
        {
            StatusRDTO newStatusRDTO = _uow.CreateDomainRepository<IStatusRepository>()
                                            .GetByStatysType(newStatus);

            this.SetStatus(newStatusRDTO, trace, gpsPkId, process, forceOverride);
        }

        public void SetStatus(StatusRDTO newStatus,
                                ITraceable trace,
                                long? gpsPkId = null,
                                string process = null,
                                bool forceOverride = false)
        {
            // A blank process name becomes "SetStatus" in history and in the job log notes.
            if (string.IsNullOrWhiteSpace(process))
            {
                process = "SetStatus";
            }

            // forceOverride re-applies the same status, writing history and a job log row again.
            if (this.Status != newStatus.Name || forceOverride)
            {
                SetTrace(trace);

                AddHistory("Status",
                            this.Status,
                            newStatus.Name,
                            process);

                // Only a saved leg gets a job log row, since LegId needs PkId.Value.
                if (this.PkId.HasValue)
                {
                    JobLogRDTO log = new JobLogRDTO()
                    {
                        JobId = JobID,

                        ItemNo = ItemNo,

                        LegNo = LegNo,

                        LegId = PkId.Value,

                        Status = newStatus.Name,

                        Truck = this.FleetNo,

                        Notes = process,

                        GpsId = gpsPkId,

                        DateStamp = DateTime.Now,
                    };

                    // PendingAllDone rows carry the DonePendingEvent event type; other statuses
                    // leave EventType unset.
                    if (newStatus.Type == enStatusType.PendingAllDone)
                    {
                        log.EventType = JobLogDM.enEventTypes.DonePendingEvent.ToString();
                    }

                    log.SetTrace(trace);

                    _uow.CreateDomainRepository<IJobLogRepository>()
                        .Add(log);
                }

                // A move to DONE stamps the completion time from the trace's LastUpdatedOn, but
                // ResolveDateCompletedUpdate only fills an empty DateCompleted, so a repeated DONE
                // keeps the first time.
                if (newStatus.Type == enStatusType.DONE)
                {
                    ResolveDateCompletedUpdate(trace.LastUpdatedOn,
                                                trace,
                                                process);
                }

                // The cached status record follows the name, so StatusType and the IsDispatched
                // and IsDone checks see the new status.
                this.Status = newStatus.Name;

                _statusType = newStatus;
            }
        }

        /// <summary>
        /// Records and applies a new on-board quantity; a null input is ignored, so it never clears
        /// the value: OnBoardQty 4 with null input stays 4.
        /// </summary>
        private void SetOnBoardQty(decimal? onBoardQty,
                                        ITraceable trace,
                                        string process = null)
        {
            if (this.OnBoardQty != onBoardQty)
            {
                if (onBoardQty != null)
                {
                    SetTrace(trace);

                    AddHistory("OnBoardQty",
                            this.OnBoardQty.ToString(),
                            onBoardQty.HasValue ? onBoardQty.ToString() : string.Empty,
                            process);

                    this.OnBoardQty = onBoardQty;
                }
            }
        }

        /// <summary>
        /// The number always changes, but history is written only for a saved leg; unlike
        /// MinBaseConstructor, 0 is stored as given.
        /// </summary>
        public void SetLegNo(int newNo,
                                ITraceable trace,
                                string process = null)
        {
            if (LegNo != newNo)
            {
                if (this.PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory("LegNo",
                               LegNo.ToString(),
                               newNo.ToString(),
                               process);
                }

                LegNo = newNo;
            }
        }

        public void SetLegType(enLegType newtype,
                                ITraceable trace,
                                string process = null)
        {
            // Traced and recorded on every real change, saved or not.
            if (LegType != newtype)
            {
                SetTrace(trace);

                AddHistory("LegType",
                            LegType.ToString(),
                            newtype.ToString(),
                            process);

                LegType = newtype;
            }
        }

        public void SetToDirection(Direction toLegDirection,
                                        ITraceable trace,
                                        string process = null)
        {
            // Only a change to the "to" side, as IsDifferentTo reports it, is applied.
            if (this.Directions.IsDifferentTo(toLegDirection))
            {
                // Directions is changed in place below, so the old state must be serialised first
                // for the history entry.
                string oldJsonLegDirections = Directions.SerializeObjectToJson();

                Directions.SetToDirection(toLegDirection);

                // History is written only for a saved leg; an unsaved leg still gets the new
                // direction.
                if (this.PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory("Directions",
                                oldJsonLegDirections,
                                this.Directions.SerializeObjectToJson(),
                                process);
                }
            }
        }

        private void SetToLocation(string toLocation,
                                        ITraceable trace,
                                        string process = null)
        {
            // Compares only ToSite; a null newLocation differs from a set site and clears it.
            if (this.Directions.ToSite != toLocation)
            {
                // No PkId check here, so history is written even for an unsaved leg.
                SetTrace(trace);

                AddHistory("ToSite",
                            this.Directions.ToSite,
                            toLocation,
                            process);

                this.Directions.SetToLocation(toLocation);
            }
        }

        public void SetFromDirection(Direction fromLegDirection,
                                        ITraceable trace,
                                        string process = null)
        {
            // Mirror of SetToDirection for the "from" side, using IsDifferentFrom.
            if (this.Directions.IsDifferentFrom(fromLegDirection))
            {
                // Serialised before the in-place change so the old "from" state is still captured.
                string oldJsonLegDirections = Directions.SerializeObjectToJson();

                this.Directions.SetFromDirection(fromLegDirection);

                if (this.PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory("Directions",
                                oldJsonLegDirections,
                                Directions.SerializeObjectToJson(),
                                process);
                }
            }
        }

        /// <summary>
        /// Syncs one requested extra with the leg: matched by ExtraNo equal to the extra type's
        /// number, an inactive request removes an existing extra, an active one adds a missing
        /// extra, and the other two cases leave things as they are.
        /// </summary>
        private Response SaveExtra(ExtrasDTO extra,
                                        IExtraRepository repo = null,
                                        List<ServiceRDTO> avaialbleServices = null)
        {
            // Callers can pass a shared repository and service list; missing ones are created here
            // per call.
            if (repo == null)
            {
                repo = this._uow.CreateDomainRepository<IExtraRepository>();
            }

            if (avaialbleServices == null)
            {
                avaialbleServices = _uow.CreateDomainRepository<IServiceRepository>().GetAll(true);
            }

            // Looks up an already stored extra of the same type in the in-memory list, which is
            // what keeps duplicates out.
            var existingExtra = _extras.Where(e => e.ExtraNo == (int)extra.Type)
                                        .FirstOrDefault();

            // Turning off an extra the leg does not have is a no-op.
            if (existingExtra == null && !extra.Active)
            {
                return Response.Good;
            }

            if (existingExtra != null && !extra.Active)
            {
                // Removes the stored row by its id, drops it from the list, and records the extra
                // number going to empty.
                repo.Remove(existingExtra.ExtraPkId.Value);

                _extras.Remove(existingExtra);

                this.AddHistory("Extras",
                                existingExtra.ExtraNo.ToString(),
                                string.Empty);

                return Response.Good;
            }

            if (existingExtra == null && extra.Active)
            {
                // The service is matched by code against the extra type's name; with no match the
                // extra cannot be priced and an exception is thrown.
                var service = avaialbleServices.Where(s => s.Code == extra.Type.ToString())
                                                    .FirstOrDefault();

                if (service == null)
                {
                    throw new InvalidOperationException($"Attempting to save Extra with unknown service type of [{extra.Type.ToString()}]");
                }

                // LegPkId needs a saved leg. The new extra has Qty 1, copies the leg's status,
                // completes on DateRequired or else now, and takes its trace stamps from the leg
                // itself.
                var newExtraRDTO = new ExtraRDTO()
                {
                    JobPkId = this.JobID,

                    ItemNo = this.ItemNo,

                    LegNo = this.LegNo,

                    LegPkId = this.PkId.Value,

                    ExtraNo = (int)extra.Type,

                    ServiceCode = service.Code,

                    Qty = 1,

                    Unit = service.Unit,

                    CompletedOn = DateRequired.HasValue ? DateRequired.Value : DateTime.Now,

                    Description = service.Description,

                    Status = this.Status,
                }.SetTrace(this);

                // The new extra joins _extras with its id, so a second active request for the
                // same type finds it instead of adding a duplicate.
                newExtraRDTO.ExtraPkId = repo.Add(newExtraRDTO);
                _extras.Add(newExtraRDTO);

                // History for an added extra runs from empty to the extra number.
                this.AddHistory("Extras",
                                string.Empty,
                                newExtraRDTO.ExtraNo.ToString());

                return Response.Good;
            }

            // An active request for an extra already present leaves it unchanged.
            return Response.Good;
        }

        public void SetIsFinal(bool value, ITraceable trace, string process = null)
        {
            // Null differs from both true and false, so the first call always assigns.
            if (this._isFinalLeg != value)
            {
                if (this.PkId.HasValue)
                {
                    // History is recorded only for a saved leg; the value is set either way.
                    SetTrace(trace);

                    AddHistory(
                        "_isFinalLeg",
                        _isFinalLeg.ToString(),
                        value.ToString(),
                        process
                    );
                }

                this._isFinalLeg = value;
            }
        }

        private void SetDateRequired(DateTime? newDateRequired, ITraceable trace, string process = null)
        {
            // The old value used for comparison is built by CombineDateAndTime from the stored
            // date and TimeRequired, not the bare date.
            var oldDateRequired = this.DateRequired.CombineDateAndTime(
                this.TimeRequired);

            // This holds the time-of-day of the new value, for example 14:30:00
            // from a new date of 14:30 that day. An empty string results when the new value is
            // null.
            var newTimeRequired = newDateRequired.HasValue ? newDateRequired.Value.ToString("HH:mm:ss") : string.Empty;

            // History is written only for a real change on a saved leg, as two entries: the date
            // and the derived time.
            if (oldDateRequired != newDateRequired)
            {
                if (PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory(
                        "DateRequired",
                        DateRequired.HasValue ? DateRequired.Value.ToString(AppPara.DateTime) : string.Empty,
                        newDateRequired.HasValue ? newDateRequired.Value.ToString(AppPara.DateTime) : string.Empty,
                        process
                    );

                    AddHistory(
                        "TimeRequired",
                        this.TimeRequired,
                        newTimeRequired,
                        process
                    );
                }
            }

            // Assigned even when the value is unchanged, so DateRequired always takes the new
            // value with its time part and TimeRequired the derived text; a null input clears the
            // date and sets the time to an empty string.
            this.DateRequired = newDateRequired;

            this.TimeRequired = newTimeRequired;
        }

        /// <summary>
        /// Unlike SetDateRequired, it compares the bare DateFinishBy and assigns only on a change,
        /// so an equal value leaves TimeFinishBy as it was.
        /// </summary>
        private void SetDateFinishBy(DateTime? newDateFinishBy, ITraceable trace, string process = null)
        {
            // Time-of-day text for the new value, such as 17:45:00; an empty string when the value
            // is null.
            var newTimeFinishBy = newDateFinishBy.HasValue ? newDateFinishBy.Value.ToString("HH:mm:ss") : string.Empty;

            if (this.DateFinishBy != newDateFinishBy)
            {
                // History is written only for a saved leg; the values change either way.
                if (PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory(
                        "DateFinishBy",
                        DateFinishBy.HasValue ? DateFinishBy.Value.ToString(AppPara.DateTime) : string.Empty,
                        newDateFinishBy.HasValue ? newDateFinishBy.Value.ToString(AppPara.DateTime) : string.Empty,
                        process
                    );

                    AddHistory(
                        "TimeFinishBy",
                        this.TimeFinishBy,
                        newTimeFinishBy,
                        process
                    );
                }

                this.DateFinishBy = newDateFinishBy;

                this.TimeFinishBy = newTimeFinishBy;
            }
        }

        private void SetSlotNo(string newSlotNo, ITraceable trace, string process = null)
        {
            var oldSlotNo = this.SlotNo;

            // A null or empty slot is ignored, so this setter cannot clear a slot; string.Equals
            // here is ordinal and case-sensitive.
            if (!string.IsNullOrEmpty(newSlotNo) && !string.Equals(newSlotNo, oldSlotNo))
            {
               if (PkId.HasValue)
                {
                    SetTrace(trace);

                    AddHistory(
                        "SlotNo",
                        oldSlotNo,
                        newSlotNo,
                        process
                    );
                }

                SlotNo = newSlotNo;
            }
        }

        #region public Response ResolveAllowedForEditState()

        /// <summary>
        /// The parent item is checked first, which loads Item lazily; a leg passes only if its item
        /// allows editing and its own status is not a done status.
        /// </summary>
        public Response ResolveAllowedForEditState()
        {
            Response res = this.Item.ResolveAllowedForEditState();

            if (res.NotOK)
            {
                return res;
            }

            // The status record is loaded by name when it was not passed in.
            if (StatusRecord.IsDone)
            {
                return Response.Bad("Leg is locked for editing!");
            }

            return Response.Good;
        }
        #endregion public Response ResolveAllowedForEditState()

        #region fleet & manifest actions

        #region public ServiceResponse<LegRDTO> ResolveFleetAndManifesAssignCommand(JobFleetAndManifesAssignCommandRequestDTO requestDTO, IUserContextDM userContext, Func<int, IManifestSimpleRDTO> manifestFinderById)

        /// <summary>
        /// Handles one fleet or manifest command: Revoke marks a dispatched leg Revoking; Assign
        /// and Dispatch change manifest, then fleet, then status, then driver and trailer,
        /// returning at the first failure with earlier changes kept.
        /// </summary>
        public ServiceResponse<LegRDTO> ResolveFleetAndManifesAssignCommand(
                                                    JobFleetAndManifesAssignCommandRequestDTO requestDTO,
                                                    IUserContextDM userContext,
                                                    Func<int, IManifestSimpleRDTO> manifestFinderById)
        {
            // One trace for the whole command, so every history entry it writes shares the same
            // identity and time.
            Trace trace = new Trace(userContext.ResolveIdentity());

            var fromFuncName = "ResolveFleetAndManifesAssignCommand";

            ServiceResponse<LegRDTO> result = new ServiceResponse<LegRDTO>().AllGood();

            // The edit lock is checked before any action, Revoke included.
            Response res = this.ResolveAllowedForEditState();

            if (res.NotOK)
            {
                return new ServiceResponse<LegRDTO>(res);
            }

            if (requestDTO.Type == JobFleetAndManifesAssignCommandRequestDTO.ActionType.Revoke)
            {
                // Only a dispatched leg can be revoked; revoking sets status Revoking and returns
                // the leg without touching fleet or manifest.
                if (this.StatusRecord.IsDispatched)
                {
                    this.SetStatus(enStatusType.Revoking,
                                    trace,
                                    process: fromFuncName);

                    return result.SetData(ToRDTO());
                }
                else
                {
                    return result.AddError($"Failed to {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Revoke.ToString()} not dispatched leg!");
                }
            }
            else
            {
                // For Assign and Dispatch the result is replaced by CanChangeFleet, so a
                // dispatched or revoking leg refuses the whole command, including a driver- or
                // trailer-only change.
                result = new ServiceResponse<LegRDTO>(this.CanChangeFleet());

                if (result.NotOK)
                {
                    return result.AddError($"Failed to {requestDTO.Type.ToString()}; " + result.Message);
                }

                // Assign needs a fleet unless it only unassigns fleet or manifest; for example an
                // Assign with empty Fleet and ManifestUnassign set passes, while one that only
                // sets a driver is refused.
                if (requestDTO.Type == JobFleetAndManifesAssignCommandRequestDTO.ActionType.Assign
                            && string.IsNullOrWhiteSpace(requestDTO.Fleet)
                            && !requestDTO.FleetUnassign
                            && !requestDTO.ManifestUnassign)
                {
                    return result.AddError($"Fleet value is required for {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Assign.ToString()} action!");
                }

                if (requestDTO.Type == JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch)
                {
                    // Dispatch cannot be combined with removing the fleet.
                    if (requestDTO.FleetUnassign)
                    {
                        return result.AddError($"Can not {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch.ToString()} unassigned Fleet!");
                    }
                    else if (string.IsNullOrWhiteSpace(this.FleetNo)
                                && string.IsNullOrWhiteSpace(requestDTO.Fleet))
                    {
                        return result.AddError($"Fleet is required for {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch.ToString()} action!");
                    }
                    else if (!string.IsNullOrWhiteSpace(this.FleetNo)
                                && this.StatusRecord.IsDispatched)
                    {
                        if (this.FleetNo == requestDTO.Fleet)
                        {
                            return result.AddError($"Leg has already been {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch.ToString()}ed"
                                                + $" to the same fleet [{this.FleetNo}]!");
                        }
                        else
                        {
                            return result.AddError($"Leg has already been {JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch.ToString()}ed"
                                                + $" to another fleet [{this.FleetNo}]!");
                        }
                    }
                }

                // ManifestUnassign wins over ManifestId when both are sent; AssignManifest may
                // also move the fleet to the manifest carrier.
                if (requestDTO.ManifestUnassign)
                {
                    result.Overwrite(this.AssignManifest(newManifestPkId: null,
                                                            trace: trace,
                                                            manifestFinderById: manifestFinderById,
                                                            process: fromFuncName));
                }
                else if (requestDTO.ManifestId.HasValue)
                {
                    result.Overwrite(this.AssignManifest(newManifestPkId: requestDTO.ManifestId.Value,
                                                            trace: trace,
                                                            manifestFinderById: manifestFinderById,
                                                            process: fromFuncName));
                }

                if (result.NotOK)
                {
                    return result;
                }

                // The fleet step runs after the manifest step, so SetFleet checks against the
                // manifest just assigned: a manifest with carrier "A" plus Fleet "B" is refused
                // here, and the manifest change already made stays.
                if (requestDTO.FleetUnassign)
                {
                    result.Overwrite(this.SetFleet(fleetNo: null,
                                                    trace: trace,
                                                    manifestFinderById: manifestFinderById,
                                                    process: fromFuncName));
                }
                else if (!string.IsNullOrWhiteSpace(requestDTO.Fleet))
                {
                    result.Overwrite(this.SetFleet(fleetNo: requestDTO.Fleet,
                                                    trace: trace,
                                                    manifestFinderById: manifestFinderById,
                                                    process: fromFuncName));
                }

                if (result.NotOK)
                {
                    return result;
                }

                // A dispatch sets Dispatched only once the manifest and fleet steps have passed,
                // since a dispatched leg refuses a fleet change.
                if (requestDTO.Type == JobFleetAndManifesAssignCommandRequestDTO.ActionType.Dispatch)
                {
                    this.SetStatus(enStatusType.DISPATCHED, trace, process: fromFuncName);
                }

                // Driver and trailer are applied last; an unassign flag wins over a value, and a
                // blank value leaves the current one.
                if (requestDTO.DriverUnassign)
                {
                    this.SetDriver(driver: null,
                                    trace: trace,
                                    process: fromFuncName);
                }
                else if (!string.IsNullOrWhiteSpace(requestDTO.Driver))
                {
                    this.SetDriver(driver: requestDTO.Driver,
                                    trace: trace,
                                    process: fromFuncName);
                }

                if (requestDTO.TrailerUnassign)
                {
                    this.SetTrailer(trailer: null,
                                    trace: trace,
                                    process: fromFuncName);
                }
                else if (!string.IsNullOrWhiteSpace(requestDTO.Trailer))
                {
                    this.SetTrailer(trailer: requestDTO.Trailer,
                                    trace: trace,
                                    process: fromFuncName);
                }

                // Returns a fresh snapshot that reflects every change this command made.
                return result.SetData(ToRDTO());
            }
        }
        #endregion public ServiceResponse<LegRDTO> ResolveFleetAndManifesAssignCommand(JobFleetAndManifesAssignCommandRequestDTO requestDTO, IUserContextDM userContext, Func<int, IManifestSimpleRDTO> manifestFinderById)
        #endregion

        #region ReCreate()

        /// <summary>
        /// Makes an unsaved copy: the snapshot loses its id and dispatch group, takes the new
        /// trace, and is rebuilt through the LegRDTO constructor, so no history is written and
        /// nothing is stored until SaveChanges.
        /// </summary>
        public LegBaseDomainModel NewCopy(ITraceable trace)
        {
            LegRDTO newLegRDTO = ToRDTO();

            // Clearing the id makes SaveChanges insert the copy rather than update the original.
            newLegRDTO.PkId = default(long?);

            newLegRDTO.DispatchGroup = null;

            newLegRDTO.SetTrace(trace);

            return new LegBaseDomainModel(newLegRDTO, this._uow);
        }
        #endregion ReCreate()

        #region Confirm in store

        /// <summary>
        /// In store methods
        /// </summary>
        public enum enLegStoreCheckInMethods
        {
            /// <summary>
            /// Default way, based on configuration
            /// </summary>
            Default = 0,

            /// <summary>
            /// Manual in store update
            /// </summary>
            Maual = 1,

            /// <summary>
            /// In store update using audit
            /// </summary>
            InStoreAudit = 2
        }

        /// <summary>
        /// Confirms the leg in a store and picks the status by method: Default reads configuration,
        /// Maual marks DONE, and InStoreAudit marks InStore and falls back to the current ToSite
        /// when no location is given. Status, quantity and location are then applied in that order.
        /// </summary>
        public void ConfirmInStore(enLegStoreCheckInMethods checkInMethod,
                                    ConsigneeDM store,
                                    decimal? onBoardQty,
                                    string newLocation,
                                    ITraceable trace,
                                    string process,
                                    long? gpsPkId = null)
        {
            if (string.IsNullOrWhiteSpace(process))
            {
                process = "ConfirmInStore";
            }

            // DONE is the default, and it is what the Maual method ends with.
            enStatusType newStatus = enStatusType.DONE;

            StatusRDTO statusToBeSetRDTO = null;

            var statusRepository = _uow.CreateDomainRepository<IStatusRepository>();

            if (checkInMethod == enLegStoreCheckInMethods.Default)
            {
                // With store tracing switched on in configuration, the leg waits InStore for
                // dispatch or audit instead of being completed.
                var tracingEnabled = _uow.CreateDomainRepository<IConfigRepository>()
                                            .Find(DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreTracingEnabled.Details.GroupName,
                                                    DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreTracingEnabled.Details.KeyName);

                if (tracingEnabled != null
                        && tracingEnabled.Value.IsEqualTo(DalleRel.Model.Config.DomainConfiguration.Dispatch.StoreTracingEnabled.Value.True))
                {
                    newStatus = enStatusType.InStore; // ready to be dispatched / ready for audit
                }
                else
                {
                    // Without tracing, PendingAllDone is used when such a status exists; a null
                    // result means it is not set up.
                    var readyStatus = statusRepository.FindByStatysType(enStatusType.PendingAllDone);

                    if (readyStatus != null)
                    {
                        newStatus = enStatusType.PendingAllDone;

                        statusToBeSetRDTO = readyStatus;
                    }
                    else
                    {
                        // When PendingAllDone is not set up, the leg goes DONE and a store
                        // check-in message is queued with the leg, store, job and item references;
                        // this path needs a saved leg and a saved store, since it reads both
                        // PkId.Value.
                        _uow.CreateDomainRepository<IMessagingServiceRepository>()
                            .Add(new MessagingServiceMessageRDTO()
                            {
                                Direction = (short)MessagingServiceMessageRDTO.enMessageDirection.Incoming,

                                TargetApp = "STORE_CHECK_IN",

                                MessageType = "JP_JE_Store_CheckIn",

                                InsertedBy = trace.LastUpdatedBy,

                                InsertedDateTime = DateTime.Now,

                                RefNo1 = this.PkId.Value.ToString(),

                                RefNo2 = store.PkId.Value.ToString(),

                                Integer1 = this.PkId.Value,

                                String1 = store.Name,

                                String2 = this.Item.Job.Account,

                                String3 = this.Item.Job.CustRef,

                                String4 = this.Item.RefNo,

                                String5 = this.Item.RefFullNo,

                                String6 = newLocation,

                                DateTime1 = trace.LastUpdatedOn
                            });
                    }
                }
            }

            // in store audit entering
            else if (checkInMethod == enLegStoreCheckInMethods.InStoreAudit)
            {
                // The audit keeps the current destination when no location is given.
                if (string.IsNullOrWhiteSpace(newLocation))
                {
                    newLocation = this.Directions.ToSite;
                }

                newStatus = enStatusType.InStore;
            }

            // A record found above is reused; otherwise it is looked up for the chosen status.
            if (statusToBeSetRDTO == null)
            {
                statusToBeSetRDTO = statusRepository.GetByStatysType(newStatus);
            }

            // Status goes first, so a DONE status stamps the completion time before the quantity
            // and location change.
            this.SetStatus(statusToBeSetRDTO, trace, gpsPkId, process);

            // A null quantity keeps the current value.
            SetOnBoardQty(onBoardQty, trace, process);

            // In Default or Maual mode a null or empty newLocation is passed on as is, and it
            // replaces a set ToSite.
            this.SetToLocation(newLocation, trace, process);
        }

        /// <summary>
        /// Overload for callers with a user context: confirms, saves, then links the signature as
        /// type Other. Saving first matters, because LinkSignature refuses a leg without PkId.
        /// </summary>
        public Response ConfirmInStore(enLegStoreCheckInMethods checkInMethod,
                                        ConsigneeDM store,
                                        decimal? onBoardQty,
                                        string newLocation,
                                        IUserContextDM userContextDM,
                                        long signatureId,
                                        string process,
                                        long? gpsPkId = null)
        {
            if (string.IsNullOrWhiteSpace(process))
            {
                process = "ConfirmInStore";
            }

            Trace trace = new Trace(userContextDM.ResolveIdentity());

            this.ConfirmInStore(checkInMethod, store, onBoardQty, newLocation, trace, process, gpsPkId);

            SaveChanges();

            return LinkSignature(signatureId, enSignatureType.Other, trace, userContextDM);
        }

        /// <summary>
        /// Looks up a store by the name on the chosen side of Directions; the out store is null
        /// whenever the result is false.
        /// </summary>
        public bool CheckIfDirectionIsStore(Direction.enDirectionType direction, out ConsigneeDM store)
        {
            store = null;

            string directionName;

            if (direction.Equals(Direction.enDirectionType.From))
            {
                directionName = this.Directions.FromName;
            }
            else
            {
                directionName = this.Directions.ToName;
            }

            // A blank name means no store, with no repository call.
            if (string.IsNullOrWhiteSpace(directionName))
            {
                return false;
            }

            StoreRDTO storeRDTO = _uow.CreateDomainRepository<IStoreRepository>()
                                        .FindCarStoreByName(directionName);

            if (storeRDTO == null)
            {
                return false;
            }

            store = new ConsigneeDM(storeRDTO, _uow);

            return true;
        }

        #endregion Confirm in store

        #region public ServiceResponse<JobBookingRequestDTO> DoBookingUpdate(JobBookingRequestDTO request, IUserContextDM userContext, ITraceable trace = null)

        /// <summary>
        /// Re-applies an edited booking to an existing leg: finish-by, required date and time, from
        /// direction, slot, to direction, then extras, stopping at the first extra that reports
        /// failure.
        /// </summary>
        public ServiceResponse<JobBookingRequestDTO> DoBookingUpdate(
            JobBookingRequestDTO request,
            IUserContextDM userContext,
            ITraceable trace = null)
        {
            string fromFuncName = "DoBookingUpdate";

            ServiceResponse<JobBookingRequestDTO> result =
                new ServiceResponse<JobBookingRequestDTO>()
                    .SetData(request)
                    .AllGood();

            // Called even when the request has no finish-by date, so a null there clears
            // DateFinishBy and TimeFinishBy.
            this.SetDateFinishBy(request.LegDateFinishedBy,
                                trace,
                                fromFuncName);

            // Date and time are joined by CombineDateAndTime before SetDateRequired compares them
            // with the stored pair.
            this.SetDateRequired(request.LegDateRequired.CombineDateAndTime(
                                    request.LegTimeRequired),
                                    trace,
                                    fromFuncName);

            this.SetFromDirection(
                                fromLegDirection: new Direction(request),
                                trace: trace,
                                process: fromFuncName);

            // SetSlotNo ignores an empty slot, so a booking update cannot clear one.
            this.SetSlotNo(request.SlotNo,
                            trace,
                            fromFuncName);

            DoFirstLegToUpdate(request, userContext, trace, fromFuncName);

            // The leg is re-stamped with the trace even when nothing changed.
            SetTrace(trace);

            var legExtraRepo =
                    _uow.CreateDomainRepository<IExtraRepository>();

            if (request.Extras != null)
            {
                foreach (ExtrasDTO exDTO in request.Extras)
                {
                    // Merge gathers each extra's response; the shown SaveExtra paths return Good,
                    // and an unknown service type comes back as an exception instead.
                    result.Merge(SaveExtra(exDTO, legExtraRepo));

                    if (result.NotOK)
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the "to" side from the request and applies it through SetToDirection, which
        /// records history for a saved leg.
        /// </summary>
        private void DoFirstLegToUpdate(JobBookingRequestDTO request,
                                        IUserContextDM userContext,
                                        ITraceable trace,
                                        string process)
        {
            Direction legDirection = new Direction(request);

            // Only a back-office user on leg 1 with FirsLegDeliverToPkId set has the first-leg
            // delivery location replace the request's "to" side.
            if (userContext.IsBackOfficeUser)
            {
                if (this.IsFirst)
                {
                    if (request.FirsLegDeliverToPkId.HasValue)
                    {
                        legDirection.SetToDirection(new Direction(new Location
                        {
                            PkId = request.FirsLegDeliverToPkId,

                            Name = request.FirstLegDeliverTo,

                            SiteCode = request.FirstLegToSite
                        }));
                    }
                }
            }

            SetToDirection(legDirection, trace, process);
        }

        #endregion public ServiceResponse<JobBookingRequestDTO> DoBookingUpdate(JobBookingRequestDTO request, IUserContextDM userContext, ITraceable trace = null)
        #region public void ResolveMobilityUpdate(LegMobilityModel legMM, IUserContextDM context, IStatusRepository statusRepo, RateDomainModel rate)

        /// <summary>
        /// Applies an update sent from a mobile device: transaction id, completion time, status,
        /// and for the medical app selected custom attributes and rated charges; changes are
        /// collected and written to history in one AddHistory call at the end.
        /// </summary>
        public void ResolveMobilityUpdate(LegMobilityModel legMM,
                                            IUserContextDM context,
                                            IStatusRepository statusRepo,
                                            RateDomainModel rate)
        {
            StatusRDTO arrivedStatus = statusRepo.GetByStatysType(enStatusType.Arrived);

            StatusRDTO doneStatus = statusRepo.GetByStatysType(enStatusType.DONE);

            // For the medical app, a device whose fleet no longer owns the leg gets its copy set
            // to Arrived before the update is refused with an exception.
            if (context.ResolveApp() == enApp.JobPlus_Med
                    && this.FleetNo != legMM.FleetNo)
            {
                legMM.Status = arrivedStatus.Name;

                throw new InvalidOperationException("Failed to update the leg due to the ownership being"
                                                        + " changed(re-assigned) to another fleet"
                                                            + $"[{this.FleetNo}]!");
            }

            // Changes gather here and are recorded together by AddHistory at the end.
            List<ChangeTrace> changes = new List<ChangeTrace>();

            // The trace comes from the device model, so history and stamps carry the device's user
            // and time.
            ITraceable trace = legMM.ToTraceable();

            // The stored status is read fresh by name rather than through the cached StatusRecord.
            StatusRDTO dbStatus = statusRepo.Get(this.Status);

            // A new transaction id is recorded as an attribute and a history change. An empty id,
            // or one the leg already holds, is not recorded again.
            if (!legMM.TransactionID.IsNullOrEmpty() && !this.HasTransactionReference(transactonId: legMM.TransactionID))
            {
                // Needs a saved leg for PkId.Value; the old value is recorded as "none".
                changes.Add(new ChangeTrace(
                        key: this.PkId.Value,
                        propertyName: enAttributeType.TransactionID.ToString(),
                        entityType: this.EntityType,
                        oldValue: "none",
                        newValue: legMM.TransactionID,
                        trace: trace,
                        hint: null));

                this.Attributes.Add(new AttributeRDTO()
                {
                    Name = enAttributeType.TransactionID.ToString(),

                    Value = legMM.TransactionID
                });
            }

            // When the stored status is at or past Done in sequence, the device's copy is set to
            // Arrived and the update is refused, so a completed leg is never moved back by a
            // device. Only a leg stored as Arrived itself passes.
            if (dbStatus.Sequence >= doneStatus.Sequence)
            {
                legMM.Status = arrivedStatus.Name;

                if (this.Status != arrivedStatus.Name)
                {
                    throw new InvalidOperationException("Failed to update leg"
                                                            + " due to server"
                                                            + $" status set to [{this.Status}]!");
                }
            }

            // The device's completion time is parsed; an empty or unparsable value leaves
            // completion untouched, and an existing DateCompleted is never replaced.
            var dateTimeCompleted = legMM.DateTimeCompleted.FromDefaultDateTimeStringAsNullable();

            if (dateTimeCompleted.HasValue)
            {
                ResolveDateCompletedUpdate(dateTimeCompleted.Value,
                                            trace,
                                            "ResolveMobilityUpdate");
            }

            // Status is copied from the device directly, not through SetStatus, so no job log row
            // is written; the cache is refreshed so StatusType matches.
            if (this.Status != legMM.Status)
            {
                changes.Add(new ChangeTrace(
                                    key: this.PkId.Value,
                                    propertyName: ReflectionHelper<LegBaseDomainModel>.GetPropertyName(l => l.Status),
                                    entityType: this.EntityType,
                                    oldValue: this.Status,
                                    newValue: legMM.Status,
                                    trace: trace));

                this.Status = legMM.Status;

                _statusType = statusRepo.Get(this.Status);
            }

            if (context.ResolveApp() == enApp.JobPlus_Med)
            {
                StatusRDTO loadedStatus = statusRepo.GetByStatysType(enStatusType.LOADED);

                // The device sends attributes as JSON keyed by name; a null result skips every
                // attribute update.
                Dictionary<string, AttributeRDTO> attributesFromRequest =
                            legMM.Attributes.DeserializeJsonToObject<Dictionary<string, AttributeRDTO>>();

                if (attributesFromRequest != null)
                {
                    #region Updates for: Loaded

                    // At Loaded, only the Infectious, MultiLoad and PTOCar keys are taken from the
                    // device.
                    if (this.Status == loadedStatus.Name)
                    {
                        string customDataKey = "Infectious";

                        if (attributesFromRequest.ContainsKey(customDataKey))
                        {
                            // The change is recorded when the key is missing locally or its value
                            // differs. A missing key is added first, with no value, so the change
                            // is recorded from no value to the device's value.
                            if (!CustomDataAttributes.ContainsKey(customDataKey)
                                || CustomDataAttributes[customDataKey].Value != attributesFromRequest[customDataKey].Value)
                            {
                                // A missing key is created empty first, so the change below is
                                // recorded from no value to the device's value.
                                if (!CustomDataAttributes.ContainsKey(customDataKey))
                                    CustomDataAttributes[customDataKey] = new AttributeRDTO() { Name = customDataKey };

                                changes.Add(new ChangeTrace(
                                    key: this.PkId.Value,
                                    propertyName: customDataKey,
                                    entityType: this.EntityType,
                                    oldValue: CustomDataAttributes[customDataKey].Value,
                                    newValue: attributesFromRequest[customDataKey].Value,
                                    trace: trace));

                                // The value is updated in place on the existing attribute object,
                                // so the dictionary entry keeps its name.
                                CustomDataAttributes[customDataKey].Value = attributesFromRequest[customDataKey].Value;
                            }
                        }

                        // MultiLoad follows the same rule as Infectious: recorded and copied only
                        // when missing or different.
                        customDataKey = "MultiLoad";

                        if (attributesFromRequest.ContainsKey(customDataKey))
                        {
                            if (!CustomDataAttributes.ContainsKey(customDataKey)
                                || CustomDataAttributes[customDataKey].Value != attributesFromRequest[customDataKey].Value)
                            {
                                if (!CustomDataAttributes.ContainsKey(customDataKey))
                                    CustomDataAttributes[customDataKey] = new AttributeRDTO() { Name = customDataKey };

                                changes.Add(new ChangeTrace(
                                    key: this.PkId.Value,
                                    propertyName: customDataKey,
                                    entityType: this.EntityType,
                                    oldValue: CustomDataAttributes[customDataKey].Value,
                                    newValue: attributesFromRequest[customDataKey].Value,
                                    trace: trace));

                                CustomDataAttributes[customDataKey].Value = attributesFromRequest[customDataKey].Value;
                            }
                        }

                        // PTOCar follows the same rule.
                        customDataKey = "PTOCar";

                        if (attributesFromRequest.ContainsKey(customDataKey))
                        {
                            if (!CustomDataAttributes.ContainsKey(customDataKey)
                                || CustomDataAttributes[customDataKey].Value != attributesFromRequest[customDataKey].Value)
                            {
                                if (!CustomDataAttributes.ContainsKey(customDataKey))
                                    CustomDataAttributes[customDataKey] = new AttributeRDTO() { Name = customDataKey };

                                changes.Add(new ChangeTrace(
                                    key: this.PkId.Value,
                                    propertyName: customDataKey,
                                    entityType: this.EntityType,
                                    oldValue: CustomDataAttributes[customDataKey].Value,
                                    newValue: attributesFromRequest[customDataKey].Value,
                                    trace: trace));

                                CustomDataAttributes[customDataKey].Value = attributesFromRequest[customDataKey].Value;
                            }
                        }
                    }
                    #endregion Updates for: Loaded                    

                    #region Updates for: Done


                    // At Done, the device's KM is taken, then the rated charges are set.
                    if (this.Status == doneStatus.Name)
                    {
                        string customDataKey = "KM";

                        if (attributesFromRequest.ContainsKey(customDataKey))
                        {
                            if (!CustomDataAttributes.ContainsKey(customDataKey)
                                || CustomDataAttributes[customDataKey].Value != attributesFromRequest[customDataKey].Value)
                            {
                                if (!CustomDataAttributes.ContainsKey(customDataKey))
                                    CustomDataAttributes[customDataKey] = new AttributeRDTO() { Name = customDataKey };

                                changes.Add(new ChangeTrace(
                                    key: this.PkId.Value,
                                    propertyName: customDataKey,
                                    entityType: this.EntityType,
                                    oldValue: CustomDataAttributes[customDataKey].Value,
                                    newValue: attributesFromRequest[customDataKey].Value,
                                    trace: trace));

                                CustomDataAttributes[customDataKey].Value = attributesFromRequest[customDataKey].Value;
                            }
                        }

                        #region Set rated datas


                        if (rate != null)
                        {
                            // The rated values are written without ChangeTrace entries. Price2 is
                            // FlagFall plus TotalKMCharge, so a flagfall of 12.5 and a KM charge
                            // of 30 give "42.5".
                            CustomDataAttributes["KMCharge"] = new AttributeRDTO()
                            {
                                Name = "KMCharge",

                                Value = rate.TotalKMCharge.ToString()
                            };

                            CustomDataAttributes["Flagfall"] = new AttributeRDTO()
                            {
                                Name = "Flagfall",

                                Value = rate.FlagFall.ToString()
                            };

                            CustomDataAttributes["Price2"] = new AttributeRDTO()
                            {
                                Name = "Price2",

                                Value = (rate.FlagFall + rate.TotalKMCharge).ToString()
                            };
                        }
                        else
                        {
                            // Without a rate, only Price2 is set, to "0"; KMCharge and Flagfall
                            // keep whatever they held.
                            CustomDataAttributes["Price2"] = new AttributeRDTO()
                            {
                                Name = "Price2",

                                Value = "0"
                            };
                        }


                        #endregion Set rated datas
                    }
                    #endregion Updates for: Done
                }
            }

            // Writes every collected change in one batch.
            this.AddHistory(changes);

            // The leg is re-stamped only when TraceHelper reports a change.
            if (TraceHelper.CheckIfChanged(this))
            {
                this.SetTrace(trace);
            }
        }

        #endregion public void ResolveMobilityUpdate(LegMobilityModel legMM, IUserContextDM context, IStatusRepository statusRepo, RateDomainModel rate)

        #region public Response UpdateSubStatus(LegSubStatusUpdateRequestDTO.enMode mode, enSubStatus newStatus, ITraceable trace, string process = null)

        /// <summary>
        /// Sets the From sub-status when mode is From and the To sub-status for any other mode,
        /// recording history on a change; it always returns Good.
        /// </summary>
        public Response UpdateSubStatus(LegSubStatusUpdateRequestDTO.enMode mode,
                                        enSubStatus newStatus,
                                        ITraceable trace,
                                        string process = null)
        {
            if (mode == LegSubStatusUpdateRequestDTO.enMode.From)
            {
                if (this.FromStatus != newStatus)
                {
                    SetTrace(trace);

                    AddHistory("FromStatus",
                                this.FromStatus.ToString(),
                                newStatus.ToString(),
                                process);

                    this.FromStatus = newStatus;
                }
            }
            else
            {
                if (this.ToStatus != newStatus)
                {
                    SetTrace(trace);

                    AddHistory("ToStatus",
                                this.ToStatus.ToString(),
                                newStatus.ToString(),
                                process);

                    this.ToStatus = newStatus;
                }
            }

            return Response.Good;
        }
        #endregion public Response UpdateSubStatus(LegSubStatusUpdateRequestDTO.enMode mode, enSubStatus newStatus, ITraceable trace, string process = null)
        #region public bool HasTransactionReference(string transactonId)

        public bool HasTransactionReference(string transactonId)
        {
            if (transactonId.IsNullOrEmpty())
            {
                return false;
            }

            // The attribute name is compared without regard to case, the value exactly; a null or
            // empty id is never found.
            return Attributes.Where(a => a.Name.ToUpper() == enAttributeType.TransactionID.ToString().ToUpper()
                                                                        && a.Value == transactonId)
                                                                    .FirstOrDefault() != null;
        }
        #endregion public bool HasTransactionReference(string transactonId)
        #region public void SetMedicalDate(Expression<Func<LegMedContextRDTO, DateTime?>> datePointer, DateTime dateToSet)

        /// <summary>
        /// Sets the medical context date
        /// </summary>
        /// <param name="datePointer">The medical context date property to set</param>
        /// <param name="dateToSet">The date to set</param>
        public void SetMedicalDate(Expression<Func<LegMedContextRDTO, DateTime?>> datePointer, DateTime dateToSet)
        {
            // Only these five context dates may be set through this method; DispatchTime has its
            // own setter.
            var availableContext = new HashSet<string>();

            availableContext.Add(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(d => d.AtLocation));
            availableContext.Add(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(d => d.AtWard));
            availableContext.Add(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(d => d.Loaded));
            availableContext.Add(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(d => d.AtDestination));
            availableContext.Add(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(d => d.Clear));

            // The property named by the expression is written by reflection on ContextMed; any
            // other property throws.
            if (availableContext.Contains(ReflectionHelper<LegMedContextRDTO>.GetPropertyName(datePointer)))
            {
                ReflectionHelper<LegMedContextRDTO>.SetValue(ContextMed,
                                                                dateToSet,
                                                                datePointer);
            }
            else
            {
                throw new InvalidOperationException("Attempting to set unknown medical date of type"
                                                        + $" [{ReflectionHelper<LegMedContextRDTO>.GetPropertyName(datePointer)}]");
            }
        }

        public void SetMedicalDispatchDate(DateTime dateToSet)
        {
            // Dispatch time is stored as text in AppPara.DateFormat followed by HH:mm:ss.
            ContextMed.DispatchTime = dateToSet.ToString(AppPara.DateFormat + " HH:mm:ss");
        }

        #endregion public void SetMedicalDate(Expression<Func<LegMedContextRDTO, DateTime?>> datePointer, DateTime dateToSet)
        #region public bool CheckForAllMedicalDatesToBeSynced()

        /// <summary>
        /// True only when the dispatch time and all five context dates are present; a context from
        /// ReampContext starts with none of them.
        /// </summary>
        public bool CheckForAllMedicalDatesToBeSynced()
        {
            if (string.IsNullOrWhiteSpace(ContextMed.DispatchTime))
            {
                return false;
            }

            if (!ContextMed.AtLocation.HasValue)
            {
                return false;
            }

            if (!ContextMed.AtWard.HasValue)
            {
                return false;
            }

            if (!ContextMed.Loaded.HasValue)
            {
                return false;
            }

            if (!ContextMed.AtDestination.HasValue)
            {
                return false;
            }

            if (!ContextMed.Clear.HasValue)
            {
                return false;
            }

            return true;
        }
        #endregion public bool CheckForAllMedicalDatesToBeSynced()

        public override void SaveChanges()
        {
            var legRepo = _uow.CreateDomainRepository<ILegRepository>();

            // A leg without an id is inserted and takes the new id.
            if (this.PkId == null)
            {
                this.PkId = legRepo.AddAndSave(this.ToRDTO());
            }
            else if (TraceHelper.CheckIfChanged(this))
            {
                legRepo.Update(this.PkId.Value, this.ToRDTO());
            }

            // The base save runs after the leg's own insert or update.
            base.SaveChanges();
        }

        private Response CanChangeFleet()
        {
            // Any dispatched status blocks a fleet change; Revoking gets its own message.
            if (this.StatusRecord.IsDispatched)
            {
                if (this.StatusRecord.Type == enStatusType.Revoking)
                {
                    return Response.Bad("Leg is in progress to be revoked!");
                }
                else
                {
                    return Response.Bad("Leg is in progress try to revoke first!");
                }
            }

            return Response.Good;
        }

        /// <summary>
        /// Links a signature to a saved leg once; a second call with the same signature adds
        /// nothing.
        /// </summary>
        private Response LinkSignature(long signPkId, enSignatureType signType, ITraceable trace, IUserContextDM userContext)
        {
            if (!this.PkId.HasValue)
            {
                return Response.Bad("Unable to sink signature leg must be saved into DB!");
            }

            // The web portal may not link pickup or deliver signatures to a leg.
            if (userContext.ResolveApp() == enApp.WebPortal)
            {
                if (signType == enSignatureType.Pickup
                        || signType == enSignatureType.Deliver)
                {
                    return Response.Bad("Unable to link signature to leg due to legacy restrictions!");
                }
            }

            var legRepo = _uow.CreateDomainRepository<ILegRepository>();

            // The link carries the trace's created and updated stamps.
            if (!legRepo.HasSigantureLink(this.PkId.Value, signPkId))
            {
                legRepo.AddSigantureLink(this.JobID,
                                            this.ItemNo,
                                            this.PkId.Value,
                                            this.LegNo,
                                            signPkId,
                                            (int)signType,
                                            trace.CreatedBy,
                                            trace.CreatedOn,
                                            trace.LastUpdatedBy,
                                            trace.LastUpdatedOn);
            }

            return Response.Good;
        }

        private void ResolveDateCompletedUpdate(DateTime dateCompleted,
                                                ITraceable trace,
                                                string process = null)
        {
            // Only an empty completion date is filled, so the first completion time sticks.
            if (this.DateCompleted == null)
            {
                SetTrace(trace);

                AddHistory("DateCompleted",
                            string.Empty,
                            dateCompleted.ToString(),
                            process);

                // DateCompleted keeps the full date and time, while TimeCompleted holds it as
                // HH:mm:ss text.
                this.DateCompleted = dateCompleted;

                AddHistory("TimeCompleted",
                            this.TimeCompleted,
                            dateCompleted.ToString("HH:mm:ss"),
                            process);

                this.TimeCompleted = dateCompleted.ToString("HH:mm:ss");
            }
        }

        /// <summary>
        /// Convert to RDTO
        /// </summary>
        /// <returns></returns>
        public LegRDTO ToRDTO()
        {
            // StatysType is whatever is cached, so it is null when the status record was never
            // loaded.
            LegRDTO dao = new LegRDTO()
            {
                JobId = JobID,

                ItemId = ItemID,

                ItemNo = ItemNo,

                LegNo = LegNo,

                Seq = Seq,

                MftNo = MftPkId,

                MftRef = MftRef,

                ConsNo = ConsNo,

                DispatchGroup = DispatchGroup,

                ServiceCode = ServiceCode,

                Branch = Branch,

                IsFinal = _isFinalLeg,

                Watch = Watch,

                Weight = Weigth,

                Cubic = Cubic,

                Qty = Qty,

                DateBooked = DateBooked,

                TimeBooked = TimeBooked,

                TimeRequired = TimeRequired,

                DateRequired = DateRequired,

                DateFinishBy = DateFinishBy,

                TimeFinishBy = TimeFinishBy,

                DateCompleted = DateCompleted,

                TimeCompleted = TimeCompleted,

                FromRate = FromRate,

                ToRate = ToRate,

                FleetNo = FleetNo,

                SwingNo = SwingNo,

                Driver = Driver,

                SlotNo = SlotNo,

                OnBoardQty = OnBoardQty,

                LegType = LegType,

                Status = Status,

                StatysType = _statusType,

                FromStatus = (short)FromStatus,

                ToStatus = (short)ToStatus,

                Attributes = Attributes,
            };

            // Only a saved leg's id is copied, so an unsaved snapshot keeps the LegRDTO's default
            // id.
            if (this.PkId.HasValue)
            {
                dao.PkId = PkId;
            }

            // The context object is shared with the snapshot, not copied.
            dao.ContextMed = this.ContextMed;

            // The dictionary is flattened to its values, the form the LegRDTO constructor reads
            // back into a dictionary.
            if (this.CustomDataAttributes != null)
            {
                dao.CustomDataAttributes = this.CustomDataAttributes.Select(cd => cd.Value)
                                                    .ToList();
            }

            dao.SetDirections(Directions);

            // The snapshot takes the leg's own trace stamps.
            dao.SetTrace(this);

            return dao;
        }

        /// <summary>
        /// Copies the nine public medical fields; DispatchTime and the five context dates start
        /// empty, so CheckForAllMedicalDatesToBeSynced is false for a newly mapped context.
        /// </summary>
        private void ReampContext(LegContextMedDTO publicContext)
        {
            this.ContextMed = new LegMedContextRDTO()
            {
                Appointment = publicContext.Appointment,

                PatReadyTime = publicContext.PatReadyTime,

                CompletedDate = publicContext.CompletedDate,

                CompletedTime = publicContext.CompletedTime,

                Infectious = publicContext.Infectious,

                MultiLoad = publicContext.MultiLoad,

                PTOCar = publicContext.PTOCar,

                FleetType = publicContext.FleetType,

                KM = publicContext.KM
            };
        }
        #endregion Public results

        #region MinBaseConstructor

        /// <summary>
        /// Base settings for leg constructor.
        /// </summary>
        /// <param name="pkId"></param>
        /// <param name="jobId"></param>
        /// <param name="itemId"></param>
        /// <param name="itemNo"></param>
        /// <param name="legNo"></param>
        /// <param name="uow"></param>
        /// <param name="status"></param>
        /// <param name="directions"></param>
        /// <param name="trace"></param>
        /// <param name="fromRate"></param>
        /// <param name="toRate"></param>
        /// <param name="statusType"></param>
        /// <param name="mftNo"></param>
        /// <param name="swingNo"></param>
        /// <param name="onBoardQty"></param>
        /// <param name="legConNote"></param>
        /// <param name="itemConNote"></param>
        /// <param name="legType"></param>
        /// <param name="dateRequired"></param>
        /// <param name="fleet"></param>
        /// <param name="dispatchGroup"></param>
        protected void MinBaseConstructor(long? pkId,
                                            long jobId,
                                            long itemId,
                                            int itemNo,
                                            int legNo,
                                            IUnitOfWork uow,
                                            string status,
                                            Direction directions,
                                            ITraceable trace,
                                            string fromRate = null,
                                            string toRate = null,
                                            StatusRDTO statusType = null,
                                            int? mftNo = null,
                                            string swingNo = null,
                                            decimal? onBoardQty = null,
                                            string legConNote = null,
                                            string itemConNote = null,
                                            enLegType legType = enLegType.Transport,
                                            DateTime? dateRequired = null,
                                            string fleet = null,
                                            string dispatchGroup = null)
        {
            // Shared setup used by every constructor. _uow is assigned first because
            // SetDateRequired and the rate lookups below may need it; the trace is applied last,
            // after every field is set.
            _uow = uow;

            PkId = pkId;

            JobID = jobId;

            ItemID = itemId;

            ItemNo = itemNo;

            LegType = legType;

            OnBoardQty = onBoardQty;

            // An explicit status record overrides the status text and is cached, so StatusRecord
            // needs no lookup.
            Status = status;

            if (statusType != null)
            {
                this.Status = statusType.Name;

                _statusType = statusType;
            }

            // A leg number of 0 is treated as leg 1.
            LegNo = legNo == 0 ? 1 : legNo;

            _legConNote = legConNote;

            _itemConNote = itemConNote;

            // Only non-blank or non-null optional values are assigned, so leaving them out keeps
            // the defaults.
            if (!string.IsNullOrWhiteSpace(swingNo))
            {
                SwingNo = swingNo;
            }

            if (mftNo != null)
            {
                MftPkId = mftNo;
            }

            if (dateRequired != null)
            {
                // Goes through SetDateRequired, which derives TimeRequired and writes history when
                // pkId is set.
                this.SetDateRequired(dateRequired.Value, trace);
            }

            if (!string.IsNullOrWhiteSpace(fleet))
            {
                FleetNo = fleet;
            }

            if (!string.IsNullOrWhiteSpace(dispatchGroup))
            {
                DispatchGroup = dispatchGroup;
            }

            Directions = directions;

            // Names are copied from Directions once; later direction changes do not update ToName
            // or FromName.
            this.ToName = Directions.ToName;

            this.FromName = Directions.FromName;

            // With no rate given, the consignor's RateAs is loaded by id; a long id above
            // Int32.MaxValue makes Convert.ToInt32 throw OverflowException.
            if (string.IsNullOrWhiteSpace(fromRate))
            {
                if (Directions.ConsignorPkId.HasValue)
                {
                    this.FromRate = new ConsigneeDM(Convert.ToInt32(Directions.ConsignorPkId.Value), _uow).RateAs;
                }
            }
            else
            {
                this.FromRate = fromRate;
            }

            // The consignee rate follows the same rule; with no consignee id, ToRate stays null.
            if (string.IsNullOrWhiteSpace(toRate))
            {
                if (Directions.ConsigneePkId.HasValue)
                {
                    this.ToRate = new ConsigneeDM(Convert.ToInt32(Directions.ConsigneePkId.Value), _uow).RateAs;
                }
            }
            else
            {
                this.ToRate = toRate;
            }

            this.SetTrace(trace);
        }
        #endregion MinBaseConstructor
    }
}
