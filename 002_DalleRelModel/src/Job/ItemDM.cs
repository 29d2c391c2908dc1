/*
 * Models one item of a job: it is built either from a stored item record or from a booking or
 * manifest request, holds the item's measurements, directions, goods details and per-app contexts,
 * and loads its legs and parent job on first use. Update methods compare each incoming value with
 * the current one and, when it differs, stamp the trace and, for an item that already has a PkId,
 * record a history entry before assigning. The store methods find legs by id or number, change leg
 * statuses, create ParkedAtStore legs through ScheduleLeg and ShiftLegs, and several of them queue
 * messaging records. SaveChanges inserts or updates the item record built by ToRDTO and then saves
 * any loaded legs. Every constructor sets the unit of work through MinBaseConstruct, and Legs
 * needs a PkId, so the lazy members only work on a constructed, persisted item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using AppSettings = Infrastructure.AppSettings;
using Infrastructure.Traceability;
using DalleRel.Model.Config;
using DalleRel.Model.API.Responses;
using DalleRel.Model._Common;
using DalleRel.Model.Consignee;
using DalleRel.Model.User;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Config;
using Dallerel.Model.Data.DG;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.JobLog;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.LegType;
using Dallerel.Model.Data.Messages;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Data.Store;
using Infrastructure.Helpers;
using Infrastructure.Logging;
using Infrastructure.ExtensionMethods;
using DalleRel.Model;
using DalleRel.Model.Attribute;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model.Signature;
using Dallerel.Model.Data.Attribute;
using DalleRel.Model.Job;

namespace DalleRel.Model.Job
{
    /// <summary>
    /// Identity is JobID plus ItemNo, with PkId added once the item record is inserted. Every lazy
    /// load, repository call and save here goes through the base class's _uow, so it must be set
    /// before Legs, Job or SaveChanges are used.
    /// </summary>
    public class ItemDM : DomainModelBase, IMeasurement
    {
        #region Job Item Props

        /// <summary>
        /// List of attributes for an item
        /// </summary>
        public List<AttributeRDTO> Attributes { get; private set; } = new List<AttributeRDTO>();

        /// <summary>
        /// List of Customer Attributes for an item
        /// "CA" prefix is for Customer Attributes
        /// </summary>
        public Dictionary<string, AttributeRDTO> CustomDataAttributes { get; private set; } = new Dictionary<string, AttributeRDTO>();

        /// <summary>
        /// Null means the legs have not been read yet; the Legs getter fills it on first access.
        /// SaveChanges checks this field rather than Legs, so legs that were never loaded are not
        /// read just to be saved.
        /// </summary>
        private List<LegBaseDomainModel> _legs;

        /// <summary>
        /// Getter that checks if the legs have been loaded. If not the getter will trigger a read to populate the legs.
        /// </summary>
        public List<LegBaseDomainModel> Legs
        {
            get
            {
                // ReloadLegs reads by PkId.Value, so the first access on an item without a PkId
                // throws InvalidOperationException. Once loaded, the same list instance is
                // returned, and later additions by ScheduleLeg or the constructors go into it.
                if (_legs == null)
                    ReloadLegs();

                return _legs;
            }
        }

        /// <summary>
        /// Parent job of item
        /// </summary>
        private JobDomainModel _job;
        public JobDomainModel Job
        {
            get
            {
                // The parent job is built once from JobID and the unit of work and then cached;
                // changing JobID afterwards does not replace it. ResolveAllowedForEditState and
                // the messaging records read the job's verdict, Account and CustRef through this
                // property.
                if (_job == null)
                {
                    _job =  new JobDomainModel(JobID, _uow);
                }

                return _job;
            }
        }

        /// <summary>
        /// Current dangerous goods records of the item. UpdateDGsState diffs the requested codes
        /// against this list, so it has to match the stored state; the raw data constructor and
        /// ReloadDgs replace it with the stored list.
        /// </summary>
        private List<DGRecordRDTO> _dgs = new List<DGRecordRDTO>();

        #endregion

        #region Interface Prop impln

        /// <summary>
        /// Database Id of parent Job
        /// </summary>
        public long JobID { get; set; }

        /// <summary>
        /// Item number of job
        /// </summary>
        public int ItemNo { get; set; }
        #endregion
        /// <summary>
        /// Status's that pertain to baseLeg state...
        /// </summary>
        public enum enItemStatuses
        {
            /// <summary>
            /// Stored as the member name through Status.ToString() in ToRDTO and read back with a
            /// case-insensitive Enum.TryParse. A stored value that no longer matches a member
            /// leaves Status at its default, New, so renaming members changes how existing records
            /// load.
            /// </summary>
            New,
            Started,
            Cancelled,
            Done,
            Posted
        }

        /// <summary>
        /// The integer form of the item entry of enDomaiModels; the ChangeTrace entries built in
        /// ResolveUpdate carry it, and SaveChanges converts it to AppSettings.enDomain for its
        /// error text.
        /// </summary>
        public override int EntityType => (int)DalleRel.Model._Base.enDomaiModels.Item;

        public enItemStatuses Status { get; private set; }

        [AllowTraceableUpdate]
        public string Notes { get; private set; }

        public bool? DoorsForward { get; private set; }
        public bool? DoorsRear { get; private set; }
        public string ConNote { get; private set; }
        public string RefNo { get; private set; }
        public string RefFullNo { get; private set; }
        /// <summary>
        /// These public setters change the value without history. The matching Set methods used by
        /// DoBookingUpdate skip null or empty input, so once set these fields cannot be cleared
        /// through a booking update; for example a request with an empty DehireDepot keeps the
        /// stored depot.
        /// </summary>
        public string DehireDepot { get; set; }
        public string CustomAgent { get; set; }
        public string ShippingAgent { get; set; }

        public string PinNo { get; set; }
        public string GridNo { get; set; }

        public string SecurityCheck { get; set; }
        public string Location { get; set; }
        public string FinalPort { get; set; }
        public string ReleaseNo { get; set; }
        public string SealNo { get; set; }


        public DateTime? DetentionDate { get; set; }
        public DateTime? DemurrageDate { get; set; }
        /// <summary>
        /// Holds both the from and the to side of the item. SetDirection compares it with Equals,
        /// and ToRDTO and ToMM read its fields directly, so it must not be null; every constructor
        /// assigns it through MinBaseConstruct.
        /// </summary>
        public Direction Directions { get; private set; }

        #region Goods
        public string GoodsType { get; private set; }
        public string GoodsDesc { get; private set; }
        public string FromEmail { get; private set; }
        public string RecipientEmail { get; private set; }
        /// <summary>
        /// Loaded from DangerousGoods on the stored record and shown by ToMM as Yes or No; none of
        /// the update methods here change it.
        /// </summary>
        public bool DG { get; private set; }
        public decimal? Weight { get; private set; }
        public decimal? Cubic { get; private set; }

        /// <summary>
        /// The app names are given as enApp member names. ValidateState hands the resolved app's
        /// name to the base validation under AppnNameRequiredDataKey.
        /// </summary>
        [RequiredInAContext(AppName = new[] { nameof(AppSettings.enApp.FreightPlus_Main), nameof(AppSettings.enApp.FreightPlus_Courier), nameof(AppSettings.enApp.JobPlus_Main) })]
        public decimal? Qty { get; private set; }

        public decimal? Height { get; private set; }
        public decimal? Width { get; private set; }
        public decimal? Length { get; private set; }
        #endregion

        #region Freight Plus Properties
        /// <summary>
        /// FreightPlus contact ids and invoice details kept as plain fields. They are set from
        /// requests or records, changed with history through their Set methods, and written back by
        /// ToRDTO, where each contact id is wrapped in a new ContactRDTO even when the id is null.
        /// </summary>
        private int? toContact = null;

        private int? fromContact = null;

        private string fromInvDetails = null;

        private string toInvDetails = null;


        /// <summary>
        /// Pass-through views of the FreightPlus context: each is null when ContextFp is null.
        /// ToRDTO builds its new ItemContextFpRDTO from these three values plus
        /// ContextFp.ChargeType.
        /// </summary>
        public int? Chep => ContextFp?.Chep;

        public int? Loscam => ContextFp?.Loscam;

        public int? Pallets => ContextFp?.Pallets;

        [RequiredInAContext(AppName = new[] { nameof(AppSettings.enApp.FreightPlus_Main), nameof(AppSettings.enApp.FreightPlus_Courier) })]
        private ItemContextFpRDTO ContextFp { get; set; }
        #endregion
        #region Job Med Properties
        /// <summary>
        /// Set from the stored record or, for JobPlus_Med bookings, replaced whole by MapContext.
        /// ToRDTO hands this same instance to the record rather than building a new one.
        /// </summary>
        [RequiredInAContext(AppName = new[] { nameof(AppSettings.enApp.JobPlus_Med) })]
        private ItemContextMedRDTO ContextMed { get; set; }
        #endregion


        #region AppUpdate
        /// <summary>
        /// All the private Set methods of this class follow one pattern: nothing happens when the
        /// value is unchanged; otherwise the trace is stamped, a history entry is added only when
        /// the item already has a PkId, and then the value is assigned. Unsaved items therefore get
        /// a trace update but no history, and AddHistory must run before the assignment so it still
        /// sees the old value.
        /// </summary>
        private void SetGoodType(string newGoodsType, ITraceable trace, string process = null)
        {
            if (GoodsType != newGoodsType)
            {
                SetTrace(trace);

                if (PkId != null)
                    AddHistory(nameof(GoodsType), GoodsType, newGoodsType, process);
                GoodsType = newGoodsType;
            }

        }
        /// <summary>
        /// A decimal is compared with the nullable Qty, so a null Qty always counts as a change.
        /// For example Qty null to 5 records an old value of empty string, because a nullable
        /// without a value formats as empty, and a new value of 5.
        /// </summary>
        private void SetQty(decimal newQty, ITraceable trace, string process = null)
        {
            if (Qty != newQty)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(Qty), Qty.ToString(), newQty.ToString(), process);

                Qty = newQty;
            }
        }
        private void SetWgt(decimal newWgt, ITraceable trace, string process = null)
        {
            if (Weight != newWgt)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(Weight), Weight.ToString(), newWgt.ToString(), process);

                Weight = newWgt;
            }
        }
        private void SetCubic(decimal newCubic, ITraceable trace, string process = null)
        {
            if (Cubic != newCubic)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(Cubic), Cubic.ToString(), newCubic.ToString(), process);

                Cubic = newCubic;
            }
        }
        private void SetRefNo(string newRefNo, ITraceable trace, string process = null)
        {
            if (RefNo != newRefNo)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(RefNo), RefNo, newRefNo, process);

                RefNo = newRefNo;
            }
        }
        private void SetGoodDesc(string newGoodsDesc, ITraceable trace, string process = null)
        {
            if (GoodsDesc != newGoodsDesc)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(GoodsDesc), GoodsDesc, newGoodsDesc, process);

                GoodsDesc = newGoodsDesc;
            }
        }
        /// <summary>
        /// Equality is decided by Direction.Equals. The history keeps the ToString text of both
        /// directions, so what the history shows depends on how Direction formats itself.
        /// </summary>
        private void SetDirection(Direction newDirection, ITraceable trace, string process = null)
        {
            if (!Directions.Equals(newDirection))
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(Directions), Directions.ToString(), newDirection.ToString(), process);

                Directions = newDirection;
            }
        }

        private void SetNotes(string newNotes, ITraceable trace, string process = null)
        {
            if (Notes != newNotes)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(Notes), Notes, newNotes, process);

                Notes = newNotes;
            }
        }
        /// <summary>
        /// Contact ids are compared as nullable ints, so clearing a contact to null is a change and
        /// is recorded. The history field name is the literal To Contact rather than a property
        /// name.
        /// </summary>
        private void SetToContact(int? newToContact, ITraceable trace, string process = null)
        {
            if (toContact != newToContact)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("To Contact", toContact.ToString(), newToContact.ToString(), process);
                toContact = newToContact;
            }
        }

        private void SetFromContact(int? newFromContact, ITraceable trace, string process = null)
        {
            if (fromContact != newFromContact)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("From Contact", fromContact.ToString(), newFromContact.ToString(), process);
                fromContact = newFromContact;
            }
        }

        private void SetFromInvDetails(string newInvoiceDetails, ITraceable trace, string process = null)
        {
            if (fromInvDetails != newInvoiceDetails)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("From InvDetails", fromInvDetails, newInvoiceDetails, process);
                fromInvDetails = newInvoiceDetails;
            }
        }

        private void SetToInvDetails(string newInvoiceDetails, ITraceable trace, string process = null)
        {
            if (toInvDetails != newInvoiceDetails)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("To InvDetails", toInvDetails, newInvoiceDetails, process);
                toInvDetails = newInvoiceDetails;
            }
        }
        /// <summary>
        /// Unlike SetNotes or SetRefNo, this method and the following agent, pin, grid, security,
        /// location, port, release and seal setters ignore null or empty input, so they can only
        /// replace a value, never clear it.
        /// </summary>
        private void SetDehireDepot(string newDehireDepot, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newDehireDepot) && DehireDepot != newDehireDepot)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("DehireDepot", DehireDepot, newDehireDepot, process);
                DehireDepot = newDehireDepot;
            }
        }
        private void SetCustomAgent(string newCustomAgent, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newCustomAgent) && CustomAgent != newCustomAgent)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("CustomAgent", CustomAgent, newCustomAgent, process);
                CustomAgent = newCustomAgent;
            }
        }
        private void SetShippingAgent(string newShippingAgent, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newShippingAgent) && ShippingAgent != newShippingAgent)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("ShippingAgent", ShippingAgent, newShippingAgent, process);
                ShippingAgent = newShippingAgent;
            }
        }
        private void SetPinNo(string newPinNo, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newPinNo) && PinNo != newPinNo)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("PinNo", PinNo, newPinNo, process);
                PinNo = newPinNo;
            }
        }
        private void SetGridNo(string newGridNo, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newGridNo) && GridNo != newGridNo)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("GridNo", GridNo, newGridNo, process);
                GridNo = newGridNo;
            }
        }
        private void SetSecurityCheck(string newSecurityCheck, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newSecurityCheck) && SecurityCheck != newSecurityCheck)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("SecurityCheck", SecurityCheck, newSecurityCheck, process);
                SecurityCheck = newSecurityCheck;
            }
        }
        private void SetLocation(string newLocation, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newLocation) && Location != newLocation)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Location", Location, newLocation, process);
                Location = newLocation;
            }
        }
        private void SetFinalPort(string newFinalPort, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newFinalPort) && FinalPort != newFinalPort)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("FinalPort", FinalPort, newFinalPort, process);
                FinalPort = newFinalPort;
            }
        }
        private void SetReleaseNo(string newReleaseNo, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newReleaseNo) && ReleaseNo != newReleaseNo)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("ReleaseNo", ReleaseNo, newReleaseNo, process);
                ReleaseNo = newReleaseNo;
            }
        }

        private void SetSealNo(string newSealNo, ITraceable trace, string process = null)
        {
            if (!string.IsNullOrEmpty(newSealNo) && SealNo != newSealNo)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("SealNo", SealNo, newSealNo, process);
                SealNo = newSealNo;
            }
        }

        /// <summary>
        /// A null new date is ignored, so a stored detention date cannot be cleared this way. Both
        /// dates go into history in the AppSettings.AppPara.DateTime format, and a missing old date
        /// is written as an empty string.
        /// </summary>
        private void SetDetentionDate(DateTime? newDetentionDate, ITraceable trace, string process = null)
        {
            if (newDetentionDate != null && DetentionDate != newDetentionDate)
            {

                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(DetentionDate), DetentionDate == null ? string.Empty : DetentionDate.Value.ToString(AppSettings.AppPara.DateTime), newDetentionDate == null ? string.Empty : newDetentionDate.Value.ToString(AppSettings.AppPara.DateTime), process);

                DetentionDate = newDetentionDate;
            }
        }

        private void SetDemurrageDate(DateTime? newDemurrageDate, ITraceable trace, string process = null)
        {
            if (newDemurrageDate != null && DemurrageDate != newDemurrageDate)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory(nameof(DemurrageDate), DemurrageDate == null ? string.Empty : DemurrageDate.Value.ToString(AppSettings.AppPara.DateTime), newDemurrageDate == null ? string.Empty : newDemurrageDate.Value.ToString(AppSettings.AppPara.DateTime), process);
                DemurrageDate = newDemurrageDate;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Resolves if reference ok for editing.
        /// </summary>
        /// <returns></returns>
        public Response ResolveAllowedForEditState()
        {
            // Reading Job builds the parent job on first use; the item returns that job's verdict
            // and adds no rule of its own.
            return Job.ResolveAllowedForEditState();
        }

        public Response ValidateState(IUserContextDM uContext)
        {
            // The base validation receives a dictionary with a single entry: the ToString of the
            // user context's resolved app under AppnNameRequiredDataKey.
            return base.ValidateState(new Dictionary<object, object>
            {
                {DalleRel.Model._Base.Constants.Validation.AppnNameRequiredDataKey, uContext.ResolveApp().ToString() }
            });
        }
        #endregion

        #region Construction
        /// <summary>
        /// Raw data constructor used to map the database entities into the domain model for validations and operation execution.
        /// </summary>
        /// <param name="itemRDTO"></param>
        /// <param name="uow"></param>
        public ItemDM(long itemId, IUnitOfWork uow)
        {
            // Reads the stored item by id and maps it. A null record from Get would make
            // RawDataConstructor throw NullReferenceException on its first field read.
            RawDataConstructor(uow.CreateDomainRepository<IItemRepository>().Get(itemId), uow);
        }

        /// <summary>
        /// Raw data constructor used to map the database entities into the domain model for validations and operation execution.
        /// </summary>
        /// <param name="itemRDTO"></param>
        /// <param name="uow"></param>
        public ItemDM(ItemRDTO itemRDTO, IUnitOfWork uow)
        {
            RawDataConstructor(itemRDTO, uow);
        }
        /// <summary>
        /// Constructor used for the booking process, where new booking information is being submitted.
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="newItemNumber"></param>
        /// <param name="request"></param>
        /// <param name="userContext"></param>
        /// <param name="uow"></param>
        /// <param name="result"></param>
        /// <param name="legBaseStatus"></param>
        public ItemDM(long jobId, int newItemNumber, JobBookingRequestDTO request, IUserContextDM userContext, IUnitOfWork uow,
            out Response result, StatusRDTO legBaseStatus = null)
        {
            // Sets identity, measurements, directions and the trace from the request, with a new
            // Trace for the calling user. The values below are copied directly, so no history is
            // written, and PkId stays null until the insert further down.
            MinBaseConstruct(jobId, newItemNumber, new Measurement(request.Wgt, request.Cubic, request.Qty), new Trace(userContext.ResolveIdentity()), new Direction(request), uow, request.ItemRefNo, request.GoodType);

            result = Response.Good;

            // Call Populate state with just a direct copy as we know it is a new booking and we do not want history for new bookings.
            ConNote = request.ConNote != null ? request.ConNote.ToString() : null;
            RefFullNo = request.ItemFullRefNo;
            Status = enItemStatuses.New;
            Notes = request.ItemNotes;
            GoodsType = request.GoodType;
            GoodsDesc = request.GoodDesc;
            fromContact = request.FromContact?.PkId;
            fromInvDetails = request.FromInvDetails;
            toContact = request.ToContact?.PkId;
            toInvDetails = request.ToInvDetails;
            DehireDepot = request.DehireDepot;
            CustomAgent = request.CustomAgent;
            ShippingAgent = request.ShippingAgent;
            PinNo = request.PinNo;
            GridNo = request.GridNo;
            SecurityCheck = request.SecurityCheck;
            Location = request.Location;
            FinalPort = request.FinalPort;
            DetentionDate = request.DetentionDate;
            DemurrageDate = request.DemurrageDate;

            SealNo = request.SealNo;
            ReleaseNo = request.ReleaseNo;
            // For both FreightPlus apps a new context is created, since ContextFp is always null
            // on a fresh instance. Pallets, Chep and Loscam are copied only when the request has a
            // value, ChargeType always, and request.ItemContextFp must be non-null for these apps.
            if (userContext.ResolveApp() == AppSettings.enApp.FreightPlus_Main || userContext.ResolveApp() == AppSettings.enApp.FreightPlus_Courier)
            {
                if (ContextFp == null)
                {
                    ContextFp = new ItemContextFpRDTO();
                }

                if (request.ItemContextFp.Pallets.HasValue)
                {
                    ContextFp.Pallets = request.ItemContextFp.Pallets;
                }

                if (request.ItemContextFp.Chep.HasValue)
                {
                    ContextFp.Chep = request.ItemContextFp.Chep;
                }


                if (request.ItemContextFp.Loscam.HasValue)
                {
                    ContextFp.Loscam = request.ItemContextFp.Loscam;
                }

                ContextFp.ChargeType = request.ItemContextFp.ChargeType;
                
            }
            else if (userContext.ResolveApp() == AppSettings.enApp.JobPlus_Med)
            {
                // For JobPlus_Med, ContextMed is built from the request's item context; other apps
                // leave both contexts null.
                MapContext(request.ItemContextMed);
                MapContext(request.LegContextMed);
            }

            // Validation runs on the fully populated model before anything is written. A failed
            // result is returned as is, with no item record added, PkId left null and no leg
            // created.
            result = ValidateState(userContext);

            if (result.OK)
            {
                // Create the new database entry for item
                PkId = uow.CreateDomainRepository<IItemRepository>().Add(ToRDTO());

                // Every app except FreightPlus_Main gets a first leg built from the same request;
                // FreightPlus_Main items are added without legs.
                if (userContext.ResolveApp() != AppSettings.enApp.FreightPlus_Main)
                {
                    Response initialLegResponse = Response.Good;
                    LegBaseDomainModel initialLeg;

                    // ResolveNextLegNo reads Legs, and since PkId was just set, that first read
                    // loads _legs from the repository. The _legs.Add on the next line relies on
                    // this load having happened, otherwise _legs would still be null. With no
                    // stored legs the number is 0 + 1 = 1.
                    initialLeg = new LegBaseDomainModel(JobID, PkId.Value, ItemNo, ResolveNextLegNo(), request, legBaseStatus, userContext, uow, out initialLegResponse);
                    this._legs.Add(initialLeg);
                    // The item record was already passed to the repository, so a failing leg only
                    // replaces the result; the item add stays in the unit of work.
                    if (!initialLegResponse.OK)
                    {
                        result = initialLegResponse;
                    }
                }
            }
        }

        /// <summary>
        /// Constructor used for the booking process, where new booking information is being submitted.
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="newItemNumber"></param>
        /// <param name="request"></param>
        /// <param name="userContext"></param>
        /// <param name="uow"></param>
        /// <param name="result"></param>
        /// <param name="legBaseStatus"></param>
        public ItemDM(long jobId, int newItemNumber, JobItemManifestRequestDTO request, IUserContextDM userContext, IUnitOfWork uow, Trace trace,
            out Response result, StatusRDTO legBaseStatus = null)
        {
            // Builds a new item from a manifest line using a trace supplied by the caller. ConNote
            // is taken from the request's ItemRefNo, FromEmail and RecipientEmail come from the
            // manifest, and no contact ids or invoice details are set.
            MinBaseConstruct(jobId, newItemNumber, new Measurement(request.Wgt, request.Cubic, request.Qty), trace, new Direction(request), uow, request.ItemRefNo, request.GoodsType);

            result = Response.Good;

            // Call Populate state with just a direct copy as we know it is a new booking and we do not want history for new bookings.
            ConNote = request.ItemRefNo != null ? request.ItemRefNo.ToString() : null;
            Status = enItemStatuses.New;
            Notes = request.ItemNotes;
            GoodsType = request.GoodsType;
            GoodsDesc = request.GoodDesc;
            FromEmail = request.FromEmail;
            RecipientEmail = request.ToEmail;
            
            if (userContext.ResolveApp() == AppSettings.enApp.FreightPlus_Main || userContext.ResolveApp() == AppSettings.enApp.FreightPlus_Courier)
            {
                if (ContextFp == null)
                {
                    ContextFp = new ItemContextFpRDTO();
                }

                if (request.ItemContextFp.Pallets.HasValue)
                {
                    ContextFp.Pallets = request.ItemContextFp.Pallets;
                }

                if (request.ItemContextFp.Chep.HasValue)
                {
                    ContextFp.Chep = request.ItemContextFp.Chep;
                }


                if (request.ItemContextFp.Loscam.HasValue)
                {
                    ContextFp.Loscam = request.ItemContextFp.Loscam;
                }

                ContextFp.ChargeType = request.ItemContextFp.ChargeType;

            }
            else if (userContext.ResolveApp() == AppSettings.enApp.JobPlus_Med)
            {
                MapContext(request.ItemContextMed);
                MapContext(request.LegContextMed);
            }

            result = ValidateState(userContext);

            if (result.OK)
            {
                // Create the new database entry for item
                PkId = uow.CreateDomainRepository<IItemRepository>().Add(ToRDTO());

                // As in the booking constructor, only FreightPlus_Main is left without a first
                // leg, and ResolveNextLegNo again loads _legs before the Add below uses it.
                if (userContext.ResolveApp() != AppSettings.enApp.FreightPlus_Main && userContext.ResolveApp() != AppSettings.enApp.FreightPlus_Main)
                {
                    Response initialLegResponse = Response.Good;
                    LegBaseDomainModel initialLeg;

                    initialLeg = new LegBaseDomainModel(JobID, PkId.Value, ItemNo, ResolveNextLegNo(), request, legBaseStatus, userContext, uow, trace, out initialLegResponse);

                    this._legs.Add(initialLeg);
                    if (!initialLegResponse.OK)
                    {
                        result = initialLegResponse;
                    }
                }
            }
        }

        #region General Steps
        /// <summary>
        /// Maps a stored record without any history. The record itself is passed to
        /// MinBaseConstruct as the ITraceable, so the model starts with the stored trace, which
        /// ToRDTO later copies back to the record.
        /// </summary>
        private void RawDataConstructor(ItemRDTO itemRDTO, IUnitOfWork uow)
        {
            MinBaseConstruct(itemRDTO.JobId, itemRDTO.ItemNo, new Measurement(itemRDTO), itemRDTO, new Direction(itemRDTO), uow);
            PkId = itemRDTO.PkId;
            Notes = itemRDTO.Notes;
            ShippingAgent = itemRDTO.ShippingAgent;
            DoorsForward = itemRDTO.DoorsForward;
            DoorsRear = itemRDTO.DoorsRear;
            GridNo = itemRDTO.GridNo;
            PinNo = itemRDTO.PinNo;
            ConNote = itemRDTO.ConNote;
            RefNo = itemRDTO.RefNo;
            RefFullNo = itemRDTO.RefFullNo;
            ReleaseNo = itemRDTO.ReleaseNo;
            // A status string that does not parse leaves Status at New.
            if (Enum.TryParse(itemRDTO.Status, true, out enItemStatuses status)) Status = status;
            DehireDepot = itemRDTO.DehireDepot;
            CustomAgent = itemRDTO.CustomAgent;
            SecurityCheck = itemRDTO.SecurityCheck;
            Location = itemRDTO.Location;
            FinalPort = itemRDTO.FinalPort;
            DetentionDate = itemRDTO.DetentionDate;
            DemurrageDate = itemRDTO.DemurrageDate;
            SealNo = itemRDTO.SealNo;
            FromEmail = itemRDTO.FromEmail;
            RecipientEmail = itemRDTO.RecipientEmail;
            Height = itemRDTO.Height;
            Width = itemRDTO.Width;
            Length = itemRDTO.Length;
            ContextFp = itemRDTO.ContextFp;
            ContextMed = itemRDTO.ContextMed;
            fromContact = itemRDTO.FromContact?.PkId;
            fromInvDetails = itemRDTO.FromInvDetails;
            toContact = itemRDTO.ToContact?.PkId;
            toInvDetails = itemRDTO.ToInvDetails;
            DG = itemRDTO.DangerousGoods;
            GoodsType = itemRDTO.GoodsType;
            GoodsDesc = itemRDTO.GoodsDesc;
            _dgs = itemRDTO.Dgs;
            // Map the RDTO custom attribs to the domain model
            if (itemRDTO.CustomDataAttributes != null)
            {
                // Custom attributes are keyed by Name; two attributes with the same name make
                // ToDictionary throw ArgumentException, and a null name throws
                // ArgumentNullException. ToRDTO turns the dictionary back into a list of its
                // values.
                CustomDataAttributes = itemRDTO.CustomDataAttributes
                    .ToDictionary(a => a.Name, a => a);
            }
            else
            {
                CustomDataAttributes = new Dictionary<string, AttributeRDTO>();
            }

            // Map the RDTO attribs to the domain model
            // For display/editing
            if (itemRDTO.Attributes != null)
            {
                // The record's list is used directly; when the record has none, the empty list
                // from the field initializer stays.
                this.Attributes = itemRDTO.Attributes;
            }
        }

        /// <summary>
        /// Shared first step of every constructor: it sets identity, measurements, reference
        /// number, directions and trace, and stores the unit of work that Legs, Job, SaveChanges
        /// and the store methods rely on. Measurements are copied straight in, with no history.
        /// </summary>
        private void MinBaseConstruct(long jobId, int itemNumber, IMeasurement msm, ITraceable trace, Direction directions, IUnitOfWork uow, string refNo = null, string unitChargeType = null)
        {
            JobID = jobId;
            Qty = msm.Qty;
            Weight = msm.Weight;
            Cubic = msm.Cubic;
            ItemNo = itemNumber;
            RefNo = refNo;
            Directions = directions;
            SetTrace(trace);
            _uow = uow;
        }

        /// <summary>
        /// The direction is set with history before the leg count is checked, so a request rejected
        /// for having more than one leg still changes the item's direction in memory.
        /// </summary>
        public ServiceResponse<JobBookingRequestDTO> DoBookingUpdateForConsignment(JobBookingRequestDTO request, IUserContextDM userContext, ITraceable trace = null)
        {
            const string process = nameof(DoBookingUpdateForConsignment);
            ServiceResponse<JobBookingRequestDTO> result = new ServiceResponse<JobBookingRequestDTO>().SetData(request).AllGood();
            SetDirection(new Direction(request), trace, process);

            if (this.Legs.Count > 1)
                return result.AddError($"Failed to complete consignment update! More then one leg already assigned to the item [{JobID}-{ItemNo}]!");

            // With exactly one leg, that leg handles the rest of the request and its response is
            // returned; with no legs at all First throws InvalidOperationException.
            return this.Legs.First().DoBookingUpdate(request, userContext, trace);
        }
        /// <summary>
        /// Main method that can be used to set the item and respective baseLeg details for a full booking(first or subsequent).
        /// </summary>
        /// <remarks>This will auto create a state history for all sets that actually change current state (Update versus Replace).</remarks>
        /// <remarks>All state changes go through area managed environment that will auto create and maintain a current state and history.</remarks>
        /// <param name="request"></param>
        /// <param name="isBackofficeUser"></param>
        /// <param name="trace"></param>
        /// <param name="process"></param>
        public ServiceResponse<JobBookingRequestDTO> DoBookingUpdate(JobBookingRequestDTO request, IUserContextDM userContext, string format, ITraceable trace = null)
        {
            // Whatever trace was passed in is replaced: the new one keeps the item's CreatedBy and
            // CreatedOn and stamps the current user and local time as the last update. Every Set
            // call below and the leg update share this trace.
            trace = new Trace(CreatedBy, CreatedOn, userContext.ResolveIdentity(), DateTime.Now);
            var process = nameof(DoBookingUpdate);
            var result = new ServiceResponse<JobBookingRequestDTO>().SetData(request).AllGood();

            // Measurements change only when the request carries a value, so an absent Qty, Cubic
            // or Wgt keeps the current one. The string fields that follow are passed as given, so
            // Notes, RefNo, GoodsType and GoodsDesc can be cleared to null, while the agent and
            // port fields ignore empty input.
            if(request.Qty.HasValue)
                SetQty(request.Qty.Value, trace, process);

            if (request.Cubic.HasValue)
                SetCubic(request.Cubic.Value, trace, process);

            if (request.Wgt.HasValue)
                SetWgt(request.Wgt.Value, trace, process);

            SetNotes(request.ItemNotes, trace, process);

            SetRefNo(request.ItemRefNo, trace, process);

            SetGoodType(request.GoodType, trace, process);

            SetGoodDesc(request.GoodDesc, trace, process);

            SetDirection(new Direction(request), trace, process);

            SetFromContact(request.FromContact?.PkId, trace, process);

            SetToContact(request.ToContact?.PkId, trace, process);

            SetDehireDepot(request.DehireDepot, trace, process);

            SetCustomAgent(request.CustomAgent, trace, process);

            SetShippingAgent(request.ShippingAgent, trace, process);

            SetPinNo(request.PinNo, trace, process);

            SetGridNo(request.GridNo, trace, process);

            SetSecurityCheck(request.SecurityCheck, trace, process);

            SetLocation(request.Location, trace, process);

            SetFinalPort(request.FinalPort, trace, process);

            SetReleaseNo(request.ReleaseNo, trace, process);

            SetSealNo(request.SealNo, trace, process);

            SetDetentionDate(request.DetentionDate, trace, process);

            SetDemurrageDate(request.DemurrageDate, trace, process);


            // RefFullNo is overwritten directly, so it is cleared when the request has none, and
            // no history entry is made for it.
            this.RefFullNo = request.ItemFullRefNo;

            // Only back office users may change invoice details; for others the request's invoice
            // fields are ignored.
            if (userContext.IsBackOfficeUser)
            {
                SetFromInvDetails(request.FromInvDetails, trace, process);
                SetToInvDetails(request.ToInvDetails, trace, process);
            }

            SetTrace(trace);

            // The leg whose PkId matches request.LegId handles the leg part; when none matches,
            // leg number 1 is used. If neither exists, the call on null throws
            // NullReferenceException.
            return (this.Legs.Find(l => l.PkId == request.LegId) ?? this.Legs.Find(l => l.LegNo == 1)).DoBookingUpdate(request, userContext, trace);
        }

        /// <summary>
        /// A narrower form of DoBookingUpdate that changes only directions, contacts and, for back
        /// office users, invoice details, using the same freshly built trace, and then passes the
        /// request to leg 1.
        /// </summary>
        public ServiceResponse<JobBookingRequestDTO> UpdateDirections(JobBookingRequestDTO request, IUserContextDM userContext, string format, ITraceable trace = null)
        {
            trace = new Trace(CreatedBy, CreatedOn, userContext.ResolveIdentity(), DateTime.Now);
            var process = nameof(UpdateDirections);
            var result = new ServiceResponse<JobBookingRequestDTO>().SetData(request).AllGood();

            SetDirection(new Direction(request), trace, process);

            SetFromContact(request.FromContact?.PkId, trace, process);

            SetToContact(request.ToContact?.PkId, trace, process);

            if (userContext.IsBackOfficeUser)
            {
                SetFromInvDetails(request.FromInvDetails, trace, process);
                SetToInvDetails(request.ToInvDetails, trace, process);
            }

            SetTrace(trace);

            // Leg 1 has to exist; without a leg numbered 1 this throws NullReferenceException.
            return this.Legs.Find(l => l.LegNo == 1).DoBookingUpdate(request, userContext, trace);
        }

        /// <summary>
        /// Applies a received manifest line. Qty, weight and cubic change only when the manifest
        /// has a value, each through its Set method with history, and a job log entry is added only
        /// when the value actually changed; for example Qty 10 and a manifest Qty of 12 gives a
        /// history entry and the log text from 10 to 12. The first leg in Legs then receives the
        /// same line.
        /// </summary>
        public void UpdateFromManifestRequestItem(JobItemManifestRequestDTO requestItem, IUserContextDM userContext, ITraceable trace)
        {
            var process = nameof(UpdateFromManifestRequestItem);

            decimal? oldValue;

            if (requestItem.Qty != null)
            {
                oldValue = this.Qty;
                SetQty(requestItem.Qty.Value, trace, process);
                if (oldValue != Qty)
                {
                    CreateJobLogEntry(trace, $"Qty has been updated by received manifest from {oldValue} to {this.Qty}");
                }
            }

            if (requestItem.Wgt != null)
            {
                var oldWeight = this.Weight;
                SetWgt(requestItem.Wgt.Value, trace, process);
                if (oldWeight != Weight)
                {
                    CreateJobLogEntry(trace, $"Weight has been updated by received manifest from {oldWeight} to {this.Weight}");
                }
            }

            if (requestItem.Cubic != null)
            {
                var oldVolume = this.Cubic;
                SetCubic(requestItem.Cubic.Value, trace, process);
                if (oldVolume != Cubic)
                {
                    CreateJobLogEntry(trace, $"Volume has been updated by received manifest from {oldVolume} to {this.Cubic}");
                }
            }

            // Width, height and length are compared even when the manifest value is null, so a
            // manifest without dimensions clears them. These three are logged to the job log but
            // get no history entry, since they are assigned directly.
            if (requestItem.Width != Width)
            {
                CreateJobLogEntry(trace, $"Width has been updated by received manifest from {Width} to {requestItem.Width}");
                Width = requestItem.Width;
            }

            if (requestItem.Height != Height)
            {
                CreateJobLogEntry(trace, $"Height has been updated by received manifest from {Height} to {requestItem.Height}");
                Height = requestItem.Height;
            }

            if (requestItem.Length != Length)
            {
                CreateJobLogEntry(trace, $"Length has been updated by received manifest from {Length} to {requestItem.Length}");
                Length = requestItem.Length;
            }

            // Need to update the owning leg
            this.Legs.First().UpdateFromManifestRequestItem(requestItem, userContext, trace);
        }

        /// <summary>
        /// Merges changes from a mobile copy of the item. Changes are collected as ChangeTrace
        /// entries carrying the mobile item's trace and written in one AddHistory call instead of
        /// going through the Set methods. PkId.Value is read for each entry, so the item must be
        /// persisted.
        /// </summary>
        public void ResolveUpdate(JobItemMobilityModel remoteItem, IUserContextDM updateContext)
        {
            // All direct CA updates need to generate state history via direct history bypassing the trace create below.
            List<ChangeTrace> directHistory = new List<ChangeTrace>();

            var remoteItemTrace = remoteItem.ToTraceable();

            if (Notes != remoteItem.Notes)
            {
                directHistory.Add(new ChangeTrace(PkId.Value, ReflectionHelper<ItemDM>.GetPropertyName(i => i.Notes), this.EntityType, Notes, remoteItem.Notes, remoteItemTrace));
                Notes = remoteItem.Notes;
            }

            // Only for JobPlus_Med are custom attributes merged back: the JSON written by ToMM is
            // read as a dictionary keyed by attribute name, and only the DelayReason and DelayTime
            // entries are used; other keys are ignored.
            if (updateContext.ResolveApp() == AppSettings.enApp.JobPlus_Med)
            {
                var attributeData = JsonHelper.DeserializeJsonToObject<Dictionary<string, AttributeRDTO>>(remoteItem.Attributes);

                if (attributeData != null)
                {
                    // Delay Reason
                    var delayReasonKey = "DelayReason";
                    if (attributeData.ContainsKey(delayReasonKey))
                    {
                        AttributeRDTO currentDelayReason;
                        CustomDataAttributes.TryGetValue(delayReasonKey, out currentDelayReason);
                        // A key missing locally gets the remote AttributeRDTO object itself and a
                        // history entry with a null old value; an existing attribute keeps its
                        // object and only its Value is overwritten. Equal values add nothing.
                        if (currentDelayReason == null || currentDelayReason.Value != attributeData[delayReasonKey].Value)
                        {
                            directHistory.Add(new ChangeTrace(PkId.Value, delayReasonKey, this.EntityType, currentDelayReason?.Value, attributeData[delayReasonKey].Value, remoteItemTrace));
                            if (currentDelayReason == null)
                                CustomDataAttributes[delayReasonKey] = attributeData[delayReasonKey];
                            else
                                currentDelayReason.Value = attributeData[delayReasonKey].Value;
                        }
                    }

                    // Delay Time
                    var delayTimeKey = "DelayTime";
                    if (attributeData.ContainsKey(delayTimeKey))
                    {
                        AttributeRDTO currentDelayTime;
                        CustomDataAttributes.TryGetValue(delayTimeKey, out currentDelayTime);
                        // Same merge as for DelayReason, applied to the DelayTime attribute.
                        if (currentDelayTime == null || currentDelayTime.Value != attributeData[delayTimeKey].Value)
                        {
                            directHistory.Add(new ChangeTrace(PkId.Value, delayTimeKey, this.EntityType, currentDelayTime?.Value, attributeData[delayTimeKey].Value, remoteItemTrace));
                            if (currentDelayTime == null)
                                CustomDataAttributes[delayTimeKey] = attributeData[delayTimeKey];
                            else
                                currentDelayTime.Value = attributeData[delayTimeKey].Value;
                        }
                    }
                }
            }

            // Update history team with history item 
            AddHistory(directHistory);

            // The model's trace is replaced with the mobile trace only when
            // TraceHelper.CheckIfChanged reports a change for this item.
            if (TraceHelper.CheckIfChanged(this))
            {
                SetTrace(remoteItemTrace);
            }
        }
        /// <summary>
        /// Update method used to process DG state management.
        /// </summary>
        /// <param name="dgCodes"></param>
        /// <param name="uow"></param>
        /// <param name="ignoreRefresh"></param>
        /// <returns></returns>
        public Response UpdateDGsState(List<string> dgCodes, IUserContextDM userContext, bool ignoreRefresh = false)
        {
            // Diffs the requested codes against _dgs: stored records whose code is not requested
            // are removed by PkId, and requested codes not yet stored are added. For example
            // stored A and B with a request of B and C removes A and adds C. Codes are compared
            // with exact string equality, and a code repeated in the request is added once per
            // occurrence.
            var dgRepo = base._uow.CreateDomainRepository<IDGRepository>();

            // Process removals!

            _dgs.Where(dold => !dgCodes.Contains(dold.Code)).ToList().ForEach(dold => dgRepo.RemoveFromItem(dold.PkId.Value));

            // Now process additional.
            var newDgs = dgCodes.Where(dnew => _dgs.All(dold => dold.Code != dnew)).ToList();
            // Ok now lets get any new
            if (newDgs.Count > 0)
            {
                // One query fetches the type records for all new codes. Single below throws
                // InvalidOperationException when a code has no type record or more than one, after
                // the removals and any earlier additions have already been passed to the
                // repository.
                List<DGTypeRDTO> requestStates = dgRepo.FindAll(t => newDgs.Contains(t.Code)).ToList();

                foreach (var newDG in newDgs)
                {
                    dgRepo.AddToItem(JobID, ItemNo, newDG, requestStates.Single(t => t.Code == newDG).Class);
                }
            }

            // With ignoreRefresh set, _dgs keeps the pre-update list, so a later call on the same
            // instance diffs against that list unless ReloadDgs runs first.
            if (!ignoreRefresh)
                this.ReloadDgs();

            return Response.Good;
        }

        public Response DropAtStore(long parentLegId, ITraceable trace, ConsigneeDM store = null, string process = null)
        {
            // The drop leg is found by PkId.Value; any loaded leg without a PkId makes this throw,
            // as does more than one match.
            var baseLeg = Legs.Where(l => l.PkId.Value == parentLegId).SingleOrDefault();
            Response result = Response.Good;
            if (string.IsNullOrWhiteSpace(process))
                process = nameof(DropAtStore);

            if (baseLeg == null)
                return Response.Bad($"Invalid leg ref provided for Store Drop off!");

            var storeRepo = _uow.CreateDomainRepository<IStoreRepository>();
            IConfigRepository configRepo = _uow.CreateDomainRepository<IConfigRepository>();


            // When no store is passed, the store is taken from the drop leg's To direction through
            // the out parameter; a To direction that is not a store ends the drop with a bad
            // response.
            if (store == null && !baseLeg.CheckIfDirectionIsStore(Direction.enDirectionType.To, out store))
                return Response.Bad($"Failed to perform drop at store location! To location is not a store!");

            var statusRepo = _uow.CreateDomainRepository<IStatusRepository>();

            // Set the Legs to In Store.
            var inStoreStatus = statusRepo.GetByStatysType(enStatusType.InStore);

            // The store-accept configuration must exist before anything is changed; its Value is
            // passed to IsStoreAcceptLeg and to any new store leg.
            ConfigRDTO inDispatchGroup = configRepo.Find(DomainConfiguration.Dispatch.StoreAccept.Details.GroupName, DomainConfiguration.Dispatch.StoreAccept.Details.KeyName);


            if (inDispatchGroup == null)
                return Response.Bad($"Failed to progress with DropAtStore due to the {DomainConfiguration.Dispatch.StoreAccept.Details.FullName} configuration missing!");

            // Only a live store-accept leg after the drop leg is reused. Otherwise a ParkedAtStore
            // leg is created at the next number.
            var nextStoreLeg = this.Legs.Where(l => l.LegNo > baseLeg.LegNo && l.IsStoreLeg && l.IsStoreAcceptLeg(inDispatchGroup.Value) && (l.IsLive)).FirstOrDefault();

            // With no live store-accept leg after the drop, a ParkedAtStore leg is created
            // directly after it at LegNo + 1, going to the store, with the drop leg's on-board
            // quantity and the POSTED status name. ScheduleLeg makes room by shifting later legs,
            // and the new leg is saved straight away.
            if (nextStoreLeg == null)
            {
                // Need to create one.
                var storeEntry = statusRepo.GetByStatysType(enStatusType.POSTED);

                nextStoreLeg = new LegBaseDomainModel(null, JobID, this.PkId.Value, this.ItemNo, baseLeg.LegNo + 1, base._uow, storeEntry.Name, new Direction(store), trace,
                       null, null, null, baseLeg.OnBoardQty, null, this.ConNote, enLegType.ParkedAtStore, trace.CreatedOn, null, inDispatchGroup.Value);

                result = ScheduleLeg(nextStoreLeg, trace, process, statusRepo: statusRepo);

                if (!result.OK)
                    return result;

                // Save each state
                nextStoreLeg.SaveChanges();

            }
            // Only a drop leg that is still OnBoard moves to InStore; a leg in any other status
            // keeps it, and this change is left for the caller to save.
            if (baseLeg.StatusType == enStatusType.OnBoard)
            {
                baseLeg.SetStatus(inStoreStatus, trace, null, process);
            }

            // Raise the message so that notification service can inform all stakeholders.
            var messagingRepo = _uow.CreateDomainRepository<IMessagingServiceRepository>();

            // Queues a STORE_ARRIVAL record that refers to the drop leg and the store, with the
            // job's account and customer reference and the item's reference numbers. store.PkId
            // must have a value here.
            MessagingServiceMessageRDTO arrivedEntry = new MessagingServiceMessageRDTO
            {
                Direction = (short)MessagingServiceMessageRDTO.enMessageDirection.Incoming,
                TargetApp = "STORE_ARRIVAL",
                MessageType = "JP_JE_StoreArrival",
                RefNo1 = baseLeg.PkId.Value.ToString(),
                RefNo2 = store.PkId.Value.ToString(),
                Integer1 = baseLeg.PkId.Value,
                String1 = store.Name,
                String2 = this.Job.Account,
                String3 = this.Job.CustRef,
                String4 = this.RefNo,
                String5 = this.RefFullNo,
                DateTime1 = trace.LastUpdatedOn,
                InsertedBy = trace.LastUpdatedBy,
                InsertedDateTime = DateTime.Now
            };

            messagingRepo.Add(arrivedEntry);

            return result;
        }

        public Response CheckIntoStore(long checkInLeg, decimal? onBoardQty, IUserContextDM userContext, ConsigneeDM store, string locationName = null, SignatureDomainModel siganture = null, long? gpsPkid = null)
        {
            // The configuration check comes before the leg lookup, so a missing store-accept
            // configuration is reported even for an unknown leg.
            IConfigRepository configRepo = _uow.CreateDomainRepository<IConfigRepository>();

            ConfigRDTO inDispatchGroup = configRepo.Find(DomainConfiguration.Dispatch.StoreAccept.Details.GroupName, DomainConfiguration.Dispatch.StoreAccept.Details.KeyName);

            if (inDispatchGroup == null)
                return Response.Bad($"Failed to progress with DropAtStore due to the {DomainConfiguration.Dispatch.StoreAccept.Details.FullName} configuration missing!");

            var baseLeg = Legs.Where(l => l.PkId.Value == checkInLeg).SingleOrDefault();
            if (baseLeg == null)
                return Response.Bad($"Invalid leg ref provided for Store Check In!");

            // Need to resolve in store and checked status and find or create the relvant values.
            var statusRepo = _uow.CreateDomainRepository<IStatusRepository>();
            var inStoreCheckedStatus = statusRepo.GetByStatysType(enStatusType.CHECKED);

            var inStoreStatus = statusRepo.GetByStatysType(enStatusType.InStore);

            // Context users trace
            Trace trace = new Trace(userContext.ResolveIdentity());
            string process = nameof(CheckIntoStore);

            Response result = Response.Good;

            LegBaseDomainModel storeLeg;
            // A leg that is already a live store leg is checked in directly. Otherwise the given
            // leg is set to InStore and check-in moves to the next live store leg after it,
            // creating a ParkedAtStore leg at LegNo + 1 with the CHECKED status name and the
            // user's fleet when there is none.
            if (baseLeg.IsStoreLeg && baseLeg.IsLive)
            {
                storeLeg = baseLeg;
            }
            else
            {
                baseLeg.SetStatus(inStoreStatus, trace, gpsPkid, process);

                storeLeg = this.Legs.Where(l => l.LegNo > baseLeg.LegNo && l.IsStoreLeg && l.IsLive).FirstOrDefault();

                // New data is required...
                if (storeLeg == null)
                {

                    storeLeg = new LegBaseDomainModel( null, JobID, this.PkId.Value, this.ItemNo, baseLeg.LegNo + 1, base._uow, inStoreCheckedStatus.Name, new Direction(store), trace,
                        null, null, null, onBoardQty, null, ConNote ,
                        enLegType.ParkedAtStore, trace.CreatedOn, userContext.Fleet, inDispatchGroup.Value);

                    result = ScheduleLeg(storeLeg, trace, process, gpsPkid, statusRepo);

                    if (!result.OK)
                        return result;
                }
            }

            // With a signature the leg's ConfirmInStore result is kept and checked below; without
            // one the trace overload is called and its return value is not assigned, so result
            // reflects only the scheduling step.
            if (siganture == null)
                storeLeg.ConfirmInStore(LegBaseDomainModel.enLegStoreCheckInMethods.Default, store, onBoardQty, locationName, trace, nameof(CheckIntoStore), gpsPkid);
            else
                result = storeLeg.ConfirmInStore(LegBaseDomainModel.enLegStoreCheckInMethods.Default, store, onBoardQty, locationName, userContext, siganture.PkId, nameof(CheckIntoStore), gpsPkid);

            // Only the store leg is saved here; the InStore status set on the given leg stays in
            // memory until the item or that leg is saved.
            if (!result.OK)
                return result;

            // Save each state
            storeLeg.SaveChanges();

            return result;
        }


        public Response ResolveStoreManualCheckIn(ConsigneeDM store, decimal? onBoardQty, string locationName, ITraceable trace, string process = null)
        {
            Response result = Response.Good;

            if (process == null)
                process = nameof(ResolveStoreManualCheckIn);

            // Picks the first live store leg heading to the given store, matched through
            // IsEqualToLocation on the To side. The leg must already exist, since this method
            // never creates one; it calls no SaveChanges and does not return the ConfirmInStore
            // result.
            var activeOutDirections = Legs.Where(l => l.IsLive && l.IsStoreLeg && l.Directions.IsEqualToLocation(Direction.enDirectionType.To, store));

            // Legs need to exist before.
            var storeLeg = activeOutDirections.FirstOrDefault();
            if (storeLeg == null)
                return Response.Bad($"Failed to resolve manual check in due to item [{PkId.Value}] having no live store legs going to the specified store [{store.Name}]");

            storeLeg.ConfirmInStore( LegBaseDomainModel.enLegStoreCheckInMethods.Default, store, onBoardQty, locationName, trace, process);


            return result;
        }
        /// <summary>
        /// Method that can be invoked to update the relevant leg(s) and item(s) states to denote they are now ready to exit the store.
        /// </summary>
        /// <param name="pkIdOfLegRequestingCheckout">An id of a leg that is either the checkout leg, or the release leg that was submitted by the user.</param>
        /// <param name="isBackoffice"></param>
        /// <param name="trace"></param>
        /// <param name="process"></param>
        /// <returns></returns>
        public Response CheckOutOfStore(long pkIdOfLegRequestingCheckout, ITraceable trace, ILogger logger, string process = null)
        {

            if (string.IsNullOrWhiteSpace(process))
                process = "ItemDM.CheckOutOfStore";

            // The checkout leg must be loaded. Legs below a cutoff are released: normally the
            // checkout leg's own number, or the number of the leg just before it when that leg is
            // a store release leg. For example with checkout leg 5 and leg 4 a store release leg,
            // live store legs 1 to 3 plus leg 4 are processed; otherwise live store legs 1 to 4.
            // The checkout leg itself is never in the list.
            var checkOutLegDM = this.Legs.Where(l => l.PkId == pkIdOfLegRequestingCheckout).FirstOrDefault();
            List<LegBaseDomainModel> legsToProcess;
            StatusRDTO releasedStatus;

            if(checkOutLegDM == null)
                return Response.Bad($"Invalid Leg Id of [{pkIdOfLegRequestingCheckout}] has being provided to perform checkout of Item Id [{this.PkId.Value}]!");

            // The legNo where the checkout occured has to stay alive to inform back office and satisfy the check out of store validation (True)
            var legNoToCheckOutAfter = checkOutLegDM.LegNo; // this only works when the item has no closed out store drop legs
            // Now resolve if there are any closed out store legs that will need a continuation after the checkout point
            var closedCheckInLeg = Legs.Where(l => l.LegNo == checkOutLegDM.LegNo - 1 && l.IsStoreLeg && l.IsStoreReleaseLeg()).FirstOrDefault();

            // Determine if there is a closed in leg based state to determine the end of the releasing leg(s).
            if (closedCheckInLeg != null)
                legNoToCheckOutAfter = closedCheckInLeg.LegNo;

            //Need to include everything from start of store processes to such time that the checkout happens, as the legs should have been set to being executed from checkin to the time a checkout is performed.
            legsToProcess = this.Legs.Where(l => l.LegNo < legNoToCheckOutAfter && l.IsStoreLeg && l.IsLive).ToList();
            // Each released leg is given the InStore status read here.
            releasedStatus = _uow.CreateDomainRepository<IStatusRepository>().GetByStatysType(enStatusType.InStore);

            // Now add the closed leg to the executed list!
            if(closedCheckInLeg != null)
                legsToProcess.Add(closedCheckInLeg);

            foreach (var storeLeg in legsToProcess)
            {
                storeLeg.SetStatus(releasedStatus, trace, null, process);
                logger.Info($"[{process}] set store leg [{storeLeg.PkId}] to [{releasedStatus.Name}]!");


                // Build Email Entry for Departure notifications for the receiver or to etc..
                var messagingRepo = _uow.CreateDomainRepository<IMessagingServiceRepository>();

                // An existing STORE_CHECK_OUT record for a leg means no second message is queued;
                // the leg's status has still been set above.
                MessagingServiceMessageRDTO storeCheckOutEntry = messagingRepo.Find("STORE_CHECK_OUT", "JP_JE_Store_CheckOut", storeLeg.PkId.Value.ToString());

                if (storeCheckOutEntry != null)
                {
                    logger.Warn($"{process} skipping processing of [STORE_CHECK_OUT] message due to another message [{storeCheckOutEntry.PkId.Value}] already being created!");
                    continue;
                }

                ConsigneeDM consignee;
                // Legs whose To side is not a store are logged as errors and skipped for messaging
                // after their status has already changed. This method calls no SaveChanges, so the
                // caller has to save the item.
                if (!storeLeg.CheckIfDirectionIsStore(Direction.enDirectionType.To, out consignee))
                {
                    logger.Error($"{process} skipping processing of [STORE_CHECK_OUT] message due to another [To] direction of Leg Id [{storeLeg.PkId.Value}]  is not a store!");
                    continue;
                }

                MessagingServiceMessageRDTO dispatchEntry = new MessagingServiceMessageRDTO()
                {
                    Direction = (short)MessagingServiceMessageRDTO.enMessageDirection.Incoming,
                    TargetApp = "STORE_CHECK_OUT",
                    MessageType = "JP_JE_Store_CheckOut",
                    RefNo1 = storeLeg.PkId.Value.ToString(),
                    RefNo2 = consignee.PkId.Value.ToString(),
                    Integer1 = storeLeg.PkId,
                    String1 = storeLeg.ToName,
                    String2 = this.Job.Account,
                    String3 = this.Job.CustRef,
                    String4 = this.RefNo,
                    String5 = this.RefFullNo,
                    DateTime1 = trace.LastUpdatedOn,
                    InsertedBy = trace.CreatedBy,
                    InsertedDateTime = DateTime.Now

                };

                messagingRepo.Add(dispatchEntry);
            }

            return Response.Good;
        }

        public Response PrepareToGetOutOfStore(long checkOutLeg, ITraceable trace, string process = null)
        {
            if (string.IsNullOrWhiteSpace(process))
                process = nameof(PrepareToGetOutOfStore);

            Response result = Response.Good;
            string resultPre = "Unable to proceed with checkout...";

            var storeLeg = Legs.Where(l => l.PkId == checkOutLeg).FirstOrDefault();
            if (storeLeg == null)
                return Response.Bad($"{resultPre} No store leg with id of [{checkOutLeg}] has been found!");

            // Need to identify the next live transport leg - HAS to exist.
            var nextTransport = Legs.Where(l => l.LegNo > storeLeg.LegNo && l.IsTransportLeg && l.IsLive).OrderBy(l => l.LegNo).FirstOrDefault();

            // The next live transport leg by LegNo must exist; if it is not yet active it is set
            // to InTown, otherwise its status is left alone.
            if (nextTransport == null)
                return Response.Bad($"{resultPre} No transport leg is available after check out leg of [{storeLeg.PkId}]");

            // Set the next transport leg to In Town if not setup as such!
            if (!nextTransport.IsActive)
                nextTransport.SetStatus(enStatusType.InTown, trace, null, process);


            // Now Build Email Entry for Departure notifications for the receiver or to etc...
            var messagingRepo = _uow.CreateDomainRepository<IMessagingServiceRepository>();

            // RefNo2 carries the store leg's To consignee id when there is one and is null
            // otherwise.
            MessagingServiceMessageRDTO jobStateEntry = new MessagingServiceMessageRDTO()
            {
                Direction = (short)MessagingServiceMessageRDTO.enMessageDirection.Incoming, // actual direction determined by the app processing it!
                TargetApp = "STORE_RELEASED",
                MessageType = "JP_JE_Store_Released",
                RefNo1 = storeLeg.PkId.Value.ToString(),
                RefNo2 = storeLeg.Directions.ConsigneePkId?.ToString(),
                String1 = storeLeg.Directions.ToName,
                String2 = this.Job.Account,
                String3 = this.Job.CustRef,
                String4 = this.RefNo,
                String5 = this.RefFullNo,
                DateTime1 = trace.LastUpdatedOn,
                InsertedBy = trace.LastUpdatedBy,
                InsertedDateTime = DateTime.Now
            };

            messagingRepo.Add(jobStateEntry);

            // Saves the item record and every loaded leg, including the transport leg's new
            // status.
            SaveChanges();

            return result;
        }
        #endregion
        #endregion

        /// <summary>
        /// Api Call - Public use.
        /// </summary>
        /// <param name="checkInLeg"></param>
        /// <param name="store"></param>
        /// <param name="onBoardQty"></param>
        /// <param name="userContext"></param>
        /// <returns></returns>
        public Response ConfirmInStore(long refLeg, ConsigneeDM store, decimal? onBoardQty, long signatureId, IUserContextDM user, long? gpsPkid = null, StatusRDTO checkedStatus = null)
        {
            // A checked status is read when none is given. The leg lookup uses Single, so an id
            // matching no loaded leg, or more than one, throws InvalidOperationException instead
            // of returning a bad response.
            if (checkedStatus == null)
                checkedStatus = _uow.CreateDomainRepository<IStatusRepository>().GetByStatysType(enStatusType.CHECKED);
            // Process the in house updates, specific to the app.
            // Single leg required in store confirmation process
            LegBaseDomainModel checkInLeg = Legs.Where(l => l.PkId == refLeg).Single();

            // Context users trace
            Trace trace = new Trace(user.ResolveIdentity());
            string process = nameof(ConfirmInStore);

            // Check-in uses the InStoreAudit method with the signature id and an empty location
            // name; the leg's response is returned and nothing is saved here.
            return checkInLeg.ConfirmInStore(LegBaseDomainModel.enLegStoreCheckInMethods.InStoreAudit, store, onBoardQty, string.Empty, user, signatureId, process, gpsPkid);
        }

        /// <summary>
        /// Primary save method called to commit state to repository for saving.
        /// </summary>
        public override void SaveChanges()
        {
            try
            {
                // A new item is added and receives its PkId; an existing one is updated, and only
                // on that path does the base SaveChanges run.
                if (PkId == null)
                {
                    PkId = _uow.CreateDomainRepository<IItemRepository>().Add(ToRDTO());
                }
                else
                {
                    // On update this will generate a history entry for this item.
                    _uow.CreateDomainRepository<IItemRepository>().Update(PkId.Value, ToRDTO());

                    base.SaveChanges();
                }

                // Legs are saved after the item, and only when they have been loaded, so an unread
                // Legs collection causes no repository access.
                if (_legs != null)
                {
                    foreach (LegBaseDomainModel leg in _legs)
                    {
                        leg.SaveChanges();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure from the item or a leg is rethrown wrapped with the domain name;
                // saves already done earlier in the loop are not reversed here.
                throw new Exception($"Failed to save {EntityType.ToString().ToEnum<AppSettings.enDomain>()} state!", e);
            }

        }


        /// <summary>
        /// Schedules and input Leg into the current item instance. This identifies if the leg they are trying to store
        /// alters the baseline, or completes the baseline. All automatically processed and accounted for. Service does
        /// NOT save any state changes, this needs to be handled by the calling process to ensure effective unit of work pattern.
        /// <param name="refLeg"></param>
        /// <param name="formatResult"></param>
        /// <returns></returns>
        private Response ScheduleLeg(LegBaseDomainModel legToSch, ITraceable trace, string process = null, long? gpsPkId = null, IStatusRepository statusRepo = null)
        {
            // Inserts a leg into the numbered sequence. Leg 1 shifts every existing leg up one.
            // For a later number the leg just before decides: a transport leg is cut short to end
            // at the new leg's direction, and a non-transport leg with a different direction is
            // redirected; in both cases a copy may be added at LegNo + 1. ResolveFinalLeg runs at
            // the end.
            if (process == null)
                process = nameof(ScheduleLeg);

            if (legToSch.LegNo == 1)
            {
                ShiftLegs(legToSch.LegNo, trace, process, 1);

                this.Legs.Add(legToSch);
            }
            else
            {
                if (statusRepo == null)
                    statusRepo = _uow.CreateDomainRepository<IStatusRepository>();
                // First find the closest or previous baseLeg with a lower no of "LegNo."
                var lastLeg = this.Legs.SingleOrDefault(l => l.LegNo == (legToSch.LegNo - 1));

                // When no leg holds LegNo - 1, the new leg is not added at all and only
                // ResolveFinalLeg runs.
                if (lastLeg != null)
                {
                    // Get staus to apply if completing the last leg.
                    var completeLegStatus = statusRepo.GetByStatysType(enStatusType.POSTED);

                    // The copy is made before lastLeg's type and To direction are changed below.
                    var bqLeg = lastLeg.NewCopy(trace);

                    // Determine if we are altering the baseline...
                    if (lastLeg.LegType == enLegType.Transport)
                    {
                        // Resolve if the last leg is a different direction or a subsequent direction, in which case we will need to perform a split (convert that leg), or append it (create one after).
                        var orgTo = lastLeg.Directions.ToName;

                        // Example with transport leg 1 and a new leg 2 whose To name differs: legs
                        // from 2 up move two places, leg 1 becomes TransportCompleted with the new
                        // leg's direction as its To, the new leg takes 2, and the copy becomes leg
                        // 3 with POSTED status, starting from the new leg's direction. Only ToName
                        // is compared; when it matches, no copy is added and number 3 stays
                        // unused.
                        ShiftLegs(legToSch.LegNo, trace, process, 2);
                        lastLeg.SetLegType(enLegType.TransportCompleted, trace, process);
                        lastLeg.SetToDirection(legToSch.Directions, trace, process);
                        this.Legs.Add(legToSch);


                        if (legToSch.Directions.ToName != orgTo)
                        {
                            bqLeg.SetLegNo(legToSch.LegNo + 1, trace, process);
                            bqLeg.SetLegType(enLegType.TransportBRCopy, trace, process);
                            bqLeg.SetStatus(completeLegStatus, trace, gpsPkId, process, false);
                            bqLeg.SetFromDirection(legToSch.Directions, trace, process);
                            // Need to reset the state for this bq leg.
                            this.Legs.Add(bqLeg);
                        }
                    }
                    else
                    {
                        // For a non-transport leg the whole direction is compared through
                        // IsDifferentTo: a change shifts by two, adds a StoreBRCopy at LegNo + 1
                        // with POSTED status starting from the new leg, and points lastLeg at the
                        // new leg's direction; no change is a sibling booking that shifts by one.
                        if (lastLeg.Directions.IsDifferentTo(legToSch.Directions))
                        {
                            // This is a split as the direction's have changed.
                            // Shift all legs along by 2 if this is a different direction before processing changes/updates
                            ShiftLegs(legToSch.LegNo, trace, process, 2);

                            bqLeg.SetLegNo(legToSch.LegNo + 1, trace, process);
                            bqLeg.SetLegType(enLegType.StoreBRCopy, trace, process);
                            bqLeg.SetStatus(completeLegStatus, trace, gpsPkId, process, false);
                            bqLeg.SetFromDirection(legToSch.Directions, trace, process);

                            this.Legs.Add(bqLeg);


                            lastLeg.SetToDirection(legToSch.Directions, trace, process);
                        }
                        else
                        {
                            // This is a sibling booking as the direction's have not changed.
                            // Shift all legs along by 1 if this is a sibling direction before processing changes/updates
                            ShiftLegs(legToSch.LegNo, trace, process, 1);
                        }
                        this.Legs.Add(legToSch);
                    }
                }
            }

            return ResolveFinalLeg(trace, process);
        }

        /// <summary>
        /// Method will move all legs back a digit in the correct order from a start position. Used to shift legs along.
        /// </summary>
        /// <param name="startNo"></param>
        private void ShiftLegs(int startNo, ITraceable trace, string process, int moveRange = 1)
        {
            // Legs are moved highest number first, so each leg moves into a number already
            // vacated: with legs 2 and 3 and a move of 1, leg 3 becomes 4 before leg 2 becomes 3,
            // and no two legs share a number in between. Each shifted leg is saved at once, and a
            // job log entry is written only when there is something to move.
            List<LegBaseDomainModel> shiftLegs = this.Legs.Where(l => l.LegNo >= startNo).OrderByDescending(l => l.LegNo).ToList();

            if (shiftLegs.Count() == 0)
                return;

            this.CreateJobLogEntry(trace, $"Shifting Legs forward [{moveRange}] space(s) after legNo [{startNo}] invoked by [{process}] process");

            foreach (var shiftLeg in shiftLegs)
            {
                // All shifting so have the same user, timestamp, application and invoked process
                shiftLeg.SetLegNo(shiftLeg.LegNo + moveRange, trace, process);
                shiftLeg.SaveChanges();
            }
        }

        /// <summary>
        /// Simple routine to create a job log item to ensure that shift baselines were processed for audit and records. 
        /// </summary>
        /// <param name="trace"></param>
        /// <param name="Notes"></param>
        private void CreateJobLogEntry(ITraceable trace, string Notes)
        {
            // Writes an audit note against the job and item number, stamped with the given trace
            // and the current local time, through the job log repository.
            JobLogRDTO jobLog = new JobLogRDTO
            {
                JobId = this.JobID,
                ItemNo = this.ItemNo,
                Notes = Notes,
                DateStamp = DateTime.Now
            };

            jobLog.SetTrace(trace);
            _uow.CreateDomainRepository<IJobLogRepository>().Add(jobLog);
        }
        /// <summary>
        /// Loads the legs of the item from the repository.
        /// </summary>
        private void ReloadLegs()
        {
            // Replaces _legs with fresh models for every stored leg, so any unsaved leg in the old
            // list is dropped from the item. PkId must be set.
            ILegRepository legRepo = _uow.CreateDomainRepository<ILegRepository>();

            var legRdtos = legRepo.GetItemLegs(PkId.Value);

            _legs= legRdtos.Select(l => new LegBaseDomainModel(l, _uow)).ToList();
        }

        private void ReloadDgs()
        {
            // Rereads the whole item record just to refresh _dgs.
            _dgs = _uow.CreateDomainRepository<IItemRepository>().Get(PkId.Value).Dgs;
        }

        /// <summary>
        /// Method that resolves the logical number for a new leg to be figured out and ready for insert.
        /// </summary>
        /// <returns></returns>
        private int ResolveNextLegNo()
        {
            // The next number is the highest LegNo plus one, not a count: legs 1, 2 and 5 give 6,
            // and no legs give 0 + 1 = 1. Reading Legs may trigger the first load.
            return this.Legs.OrderByDescending(l => l.LegNo).Select(l => l.LegNo).FirstOrDefault() + 1;
        }

        /// <summary>
        /// Method that resolves if more than 1 leg is living (valid transport leg)

        /// marks the later as the final valid transport leg.
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        private Response ResolveFinalLeg(ITraceable trace, string process = null)
        {
            if (string.IsNullOrWhiteSpace(process))
                process = nameof(ResolveFinalLeg);

            // Resolve final leg...
            var finalLegs = this.Legs.OrderBy(l => l.Seq).ToList();

            // Legs are walked in Seq order, not LegNo order. Any leg marked final that is not last
            // is cleared, and the last leg is then marked final only if such a clearing happened.
            // For example final flags true, false, false become false, false, true; if no leg was
            // final, nothing is set. The response is always good.
            bool doSetFinal = false;
            for (int i = 0; i < finalLegs.Count; i++)
            {
                if (finalLegs[i].IsFinal && i + 1 < finalLegs.Count)
                {
                    finalLegs[i].SetIsFinal(false, trace, process);
                    doSetFinal = true;
                }
                if ((i + 1 == finalLegs.Count && !finalLegs[i].IsFinal) && doSetFinal)
                {
                    finalLegs[i].SetIsFinal(true, trace, process);
                }
            }

            return Response.Good;
        }

        /// <summary>
        /// Replaces ContextMed with a new record built field by field from the public context,
        /// discarding any earlier values; a null context throws NullReferenceException.
        /// </summary>
        private void MapContext(ItemContextMedDTO publicContext)
        {
            ContextMed = new ItemContextMedRDTO()
            {
                Acuity = publicContext.Acuity,
                CaseNo = publicContext.CaseNo,
                Cancelled = publicContext.Cancelled,
                CancelReason = publicContext.CancelReason,
                Category = publicContext.Category,
                CancelledOnArrivalReason = publicContext.CancelledOnArrivalReason,
                CostCenter = publicContext.CostCenter,
                DelayTime = publicContext.DelayTime,
                DelayReason = publicContext.DelayReason,
                Diagnosis = publicContext.Diagnosis,
                Equipment = publicContext.Equipment,
                Escort = publicContext.Escort,
                PatAge = publicContext.PatAge,
                PatDOB = publicContext.PatDOB,
                PatFirstName = publicContext.PatFirstName,
                PatLastName = publicContext.PatLastName,
                PatPhone = publicContext.PatPhone,
                PatPensionNo = publicContext.PatPensionNo,
                UrNo = publicContext.UrNo,
                SingleLoadOnly = publicContext.SingleLoadOnly,
                MultiLoadNotes = publicContext.MultiLoadNotes
            };

        }

        private void MapContext(Dallerel.Model.Public.Legs.LegContextMedDTO publicContext)
        {
        }

        #region Conversion
        /// <summary>
        /// Maps the current state of the domain model to and RDTO.
        /// </summary>
        /// <returns></returns>
        public ItemRDTO ToRDTO()
        {
            // Flattens the model into a record for add or update. Directions supply the from and
            // to consignee ids, names, addresses, sites and post codes, custom attributes go back
            // as a list of the dictionary's values, and each contact becomes a ContactRDTO holding
            // only its id.
            ItemRDTO rdto = new ItemRDTO
            {
                JobId = JobID,
                ItemNo = ItemNo,
                RefNo = RefNo,
                RefFullNo = RefFullNo,
                Status = this.Status.ToString(),
                Qty = Qty,
                Weight = Weight,
                Cubic = Cubic,
                Height = Height,
                Width = Width,
                Length = Length,
                Notes = Notes,
                ConNote = ConNote,
                GoodsType = GoodsType,
                GoodsDesc = GoodsDesc,

                // Assign values from the CustomDataAttrib Dict into RDTO
                CustomDataAttributes = this.CustomDataAttributes.Select(cd => cd.Value).ToList(),

                FromConsigneePkId = Directions.ConsignorPkId,
                FromName = Directions.FromName,
                FromAdd1 = Directions.FromAdd1,
                FromAdd2 = Directions.FromAdd2,
                FromAdd3 = Directions.FromAdd3,
                FromSite = Directions.FromSite,
                FromPostCode = Directions.FromPostCode,
                FromInvDetails = fromInvDetails,
                FromContact = new ContactRDTO()
                {
                    PkId = fromContact
                },
                FromEmail = FromEmail,

                ToConsigneePkId = Directions.ConsigneePkId,
                ToName = Directions.ToName,
                ToAdd1 = Directions.ToAdd1,
                ToAdd2 = Directions.ToAdd2,
                ToAdd3 = Directions.ToAdd3,
                ToSite = Directions.ToSite,
                ToPostCode = Directions.ToPostCode,
                ToInvDetails = toInvDetails,
                ToContact = new ContactRDTO()
                {
                    PkId = toContact
                },
                RecipientEmail = RecipientEmail,

                DehireDepot = DehireDepot,
                CustomAgent = CustomAgent,
                ShippingAgent = ShippingAgent,

                PinNo = PinNo,
                GridNo = GridNo,

                SecurityCheck = SecurityCheck,

                Location = Location,
                FinalPort = FinalPort,
                DetentionDate = DetentionDate,
                DemurrageDate = DemurrageDate,

                SealNo = SealNo,
                ReleaseNo = ReleaseNo
            };

            #region Context Setters
            // The FreightPlus context is rebuilt from the pass-through properties and ChargeType,
            // so the record gets a new object, while the med context is the same instance the
            // model holds.
            if (ContextFp != null)
            {
                rdto.ContextFp = new ItemContextFpRDTO
                {
                    Pallets = Pallets,
                    Chep = Chep,
                    Loscam = Loscam,
                    ChargeType = ContextFp.ChargeType
                };
            }
            if (ContextMed != null)
            {
                rdto.ContextMed = ContextMed;
            }

            #endregion
            // PkId is copied only for a persisted item, so a new record's key stays unset on the
            // add path of SaveChanges.
            if (PkId != null)
                rdto.PkId = PkId;

            // For potential concurrency issues
            rdto.SetTrace(this);

            return rdto;
        }


        /// <summary>
        /// Method that converts this domain model into a local database mobile model.
        /// </summary>
        /// <returns></returns>
        public JobItemMobilityModel ToMM()
        {

            // Builds the mobile copy of the item. Missing door flags count as No, so each door is
            // shown as Yes or No. Custom attributes are written as a JSON dictionary keyed by
            // name, the same shape ResolveUpdate reads back for JobPlus_Med.
            var mItem = new JobItemMobilityModel
            {
                PkID = PkId,
                JobID = this.JobID,
                ItemNo = this.ItemNo
            };

            mItem.DoorTypes = $"Foward: {( this.DoorsForward.GetValueOrDefault(false) ? "Yes" : "No")}, Rear: {(this.DoorsRear.GetValueOrDefault(false) ? "Yes" : "No")}";

            mItem.Notes = Notes;
            mItem.GridNo = GridNo;
            mItem.PinNo = PinNo;
            mItem.ConNote = ConNote;
            mItem.RefFullNo = RefFullNo;
            mItem.ReleaseNo = ReleaseNo;
            mItem.GoodsType = GoodsType;
            mItem.GoodsDesc = GoodsDesc;
            mItem.DangerousGoods = DG ? "Yes" : "No";

            mItem.Qty = Qty;
            mItem.Wgt = Weight;
            mItem.Cubic = Cubic;

            mItem.Height = Height;
            mItem.Width = Width;
            mItem.Length = Length;
            mItem.FromName = Directions.FromName;
            mItem.FromAd = Directions.GetFromAsString();
            mItem.FromSuburb = Directions.FromSuburb;
            mItem.ToName = Directions.ToName;
            mItem.ToSuburb = Directions.ToSuburb;
            mItem.ToAd = Directions.GetToAsString();

            // Convert custom attribs to json and back for processing...
            mItem.Attributes = JsonHelper.SerializeObjectToJson(this.CustomDataAttributes);

            mItem.SetTrace(this);

            // The new mobile copy is marked as synced with the server before it is returned.
            mItem.MarkAsSyncedWithServer();

            return mItem;
        }
        #endregion
    }
}
