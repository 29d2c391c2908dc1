/*
 * Models a job aggregate: it is loaded from, or built into, a JobRDTO and holds header fields, an
 * optional freight context, an optional medical context and a lazily loaded list of ItemDM
 * children. Most setter methods compare the old and new value and, only on a change, stamp the
 * shared trace and record a history entry before assigning. The request constructors set the job
 * type, then status and other fields, validate, and insert the job row to get PkId before creating
 * any item, because items are built against PkId.Value. SaveChanges inserts or updates the job
 * row, then saves only items that were already loaded.
 */
using DalleRel.Model._Base.DDD;
using DalleRel.Model.API.Responses;
using DalleRel.Model.User;
using Infrastructure;
using AppSettings = Infrastructure.AppSettings;
using Infrastructure.AppSettings;
using Infrastructure.ExtensionMethods;
using Infrastructure.Helpers;
using Infrastructure.Traceability;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.DG;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.Jobs;
using Dallerel.Model.Data.JobType;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.Manifest;
using Dallerel.Model.Data.Status;
using Dallerel.Model.Public.Jobs;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DalleRel.Model.Job
{
    /// <summary>
    /// Aggregate root for one job; its items are reached only through Items, and header changes go
    /// through the trace-and-history setters.
    /// </summary>
    public class JobDomainModel : DomainModelBase, IAggregateRoot
    {
        /// <summary>
        /// Filled by SetJobType from a repository lookup, by RawDataConstructorBase from stored
        /// data, or by the JobType setter; JobType and Format both read it.
        /// </summary>
        [Required]
        private JobTypeRDTO _jobType;

        /// <summary>
        /// Casts the Job member of the domain model enum to int so the base class can tell which
        /// entity this is.
        /// </summary>
        public override int EntityType { get { return (int)DalleRel.Model._Base.enDomaiModels.Job; } }
        /// <summary>
        /// When set, ToRDTO writes this value as PkId in place of the base PkId.
        /// </summary>
        public long? JobID { get; set; }

        [Required(ErrorMessage = "Account is required!")]
        public String Account { get; set; }

        public int? ContactID { get; set; }
        public String Contact { get; set; }
        /// <summary>
        /// Set only by the request constructors (from OrderNo, or an empty string when OrderNo is
        /// null), by loading stored data, or by BookingRefUpdate.
        /// </summary>
        public String BookingRef { get; private set; }
        public String JobBookingType { get; set; }
        public String CustRef { get; set; }
        public String Ref1 { get; private set; }
        public String Ref2 { get; private set; }
        public String Ref3 { get; private set; }
        public String Ref4 { get; private set; }


        public String Notes { get; private set; }
        public enJobStatus Status { get; private set; }

        /// <summary>
        /// Reading this requires _jobType to be non-null. The setter builds a JobTypeRDTO with id 0
        /// and only a name; it skips the repository lookup and records no history, unlike
        /// SetJobType.
        /// </summary>
        public String JobType
        {
            get { return _jobType.Name; }
            set { _jobType = new JobTypeRDTO(0, value); }
        }
        /// <summary>
        /// Validate and DoBookingUpdate compare this value against the booking-request format to
        /// turn on extra rules.
        /// </summary>
        public String Format
        {
            get
            {
                // Falls back to "General" when there is no job type or its format is blank.
                if (_jobType != null && !String.IsNullOrWhiteSpace(_jobType.Format))
                {
                    return _jobType.Format;
                }
                return "General";
            }
        }

        public String DispatchGroup { get; set; }
        public String Branch { get; set; }
        public String BACCCEDONo { get; set; }
        public String Direction { get; set; }
        public String ReleaseNo { get; set; }
        public String CustomImpNumber { get; set; }
        public String VoyageNo { get; set; }
        public String ShipName { get; set; }
        public DateTime? ShipArrivalDate { get; set; }
        /// <summary>
        /// Has no storage of its own; it reflects the base CreatedOn.
        /// </summary>
        public DateTime DateBooked { get { return this.CreatedOn; } }
        [AllowTraceableUpdate(AppName = new String[] { "FreightPlus_Courier", "FreightPlus_Main" })]
        public DateTime? PickupDate { get; private set; }
        [AllowTraceableUpdate]
        public String TimeReady { get; set; }
        [AllowTraceableUpdate(AppName = new String[] { "FreightPlus_Courier", "FreightPlus_Main" })]
        public DateTime? ExpectedDeliveryDate { get; set; }
        
        /// <summary>
        /// Null means the items have not been loaded yet; the Items getter fills it on first
        /// access.
        /// </summary>
        private List<ItemDM> _items { get; set; }
        public List<ItemDM> Items
        {
            get
            {
                // ReloadItems assigns nothing when PkId is null, so for an unsaved job this getter
                // still returns null.
                if (_items == null)
                {
                    ReloadItems();
                }
                return _items;
            }
        }
        public List<ItemLegacyDTO> JobItems { get; set; } // NOT ENABLED YET
        /// <summary>
        /// Keyed by attribute name when loaded from stored data, and empty rather than null when
        /// none were stored.
        /// </summary>
        public Dictionary<String, AttributeRDTO> Attributes { get; set; }

        /// <summary>
        /// Kept private. It is set in the request constructors only for the FreightPlus_Courier and
        /// JobPlus_Med apps, or copied from stored data. Validate, IsDangerous and ToRDTO read it.
        /// </summary>
        private JobContextFreightRDTO ContextFreight { get; set; }
        public JobMedContext ContextMed { get; private set; }

        /// <summary>
        /// Dangerous means a freight context exists and holds at least one DG record; with no
        /// freight context the job is never dangerous.
        /// </summary>
        public Boolean IsDangerous()
        {
            if (ContextFreight != null && ContextFreight.DgRecords.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SingleOrDefault throws if two loaded items share the same ItemNo, so this also relies on
        /// item numbers being unique.
        /// </summary>
        public Boolean HasItem(int itemNo)
        {
            if (Items.Where(i => i.ItemNo == itemNo).SingleOrDefault() == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the base ValidateState first and returns its result unchanged on failure. On
        /// success the original response is dropped and a fresh one collects app-specific errors.
        /// For JobPlus_Med a missing freight context throws instead of adding an error.
        /// </summary>
        public Response Validate(IUserContextDM uContext)
        {
            Response jobValidation = ValidateState();
            if (!jobValidation.OK)
            {
                return jobValidation;
            }

            Response extraValidation = new Response().AllGood();
            // Example: in FreightPlus_Main, a job whose format is the booking-request format and
            // whose BookingRef is null or empty gets "Booking reference is required!".
            if (uContext.ResolveApp() == AppSettings.enApp.FreightPlus_Main && Format.IsEqualTo(JobTypeRDTO.FormatType.BookingRequest) && String.IsNullOrEmpty(BookingRef))
            {
                extraValidation.AddError("Booking reference is required!");
            }

            if (uContext.ResolveApp() == AppSettings.enApp.JobPlus_Med)
            {
                if (ContextFreight == null)
                {
                    throw new InvalidOperationException("Freight context is required for validation!");
                }
                // For JobPlus_Med, ConsNo is copied from BookingRef in the constructors, so a
                // request with no OrderNo ends up failing here.
                if (String.IsNullOrWhiteSpace(ContextFreight.ConsNo))
                {
                    extraValidation.AddError("Consignment number is required!");
                }
            }

            return extraValidation;
        }
        /// <summary>
        /// Only Done and Unknown block editing; every other status, including Posted and
        /// InsAccepted, is allowed.
        /// </summary>
        public Response ResolveAllowedForEditState()
        {
            if (this.Status == enJobStatus.Done)
            {
                return Response.Bad("Job is locked for editing!");
            }
            if (this.Status == enJobStatus.Unknown)
            {
                return Response.Bad("Unable to save job due to Unknown job status! Please contact administrator for more details!");
            }
            return Response.Good;
        }

        /// <summary>
        /// Finds the first item with the given number, then the first leg with the given number,
        /// and hands the command to that leg. A missing item or leg becomes an error response
        /// instead of an exception.
        /// </summary>
        public ServiceResponse<LegRDTO> ResolveFleetAndManifesAssignCommand(JobFleetAndManifesAssignCommandRequestDTO requestDTO, Int32 itemNo, int legNo, IUserContextDM userContext, Func<Int32, IManifestSimpleRDTO> manifestFinderById)
        {
            ItemDM itemDM = Items.Where(i => i.ItemNo == itemNo).FirstOrDefault();
            if (itemDM == null)
            {
                return new ServiceResponse<LegRDTO>().AddError("No item can be found!");
            }

            LegBaseDomainModel legDM = itemDM.Legs.Where(l => l.LegNo == legNo).FirstOrDefault();
            if (legDM == null)
            {
                return new ServiceResponse<LegRDTO>().AddError("No Leg can be found!");
            }

            return legDM.ResolveFleetAndManifesAssignCommand(requestDTO, userContext, manifestFinderById);
        }

        /// <summary>
        /// Applies a booking request to an existing job in a fixed order: header fields and status,
        /// then the item save, then direction updates on the other items, then the job validation.
        /// A failure at any step returns early, but changes already applied in memory are not
        /// rolled back. The trace keeps the original creation data and records the current identity
        /// and time as the update.
        /// </summary>
        public ServiceResponse<JobBookingRequestDTO> DoBookingUpdate(JobBookingRequestDTO request, IUserContextDM userContext)
        {
            Trace trace = new Trace(CreatedBy, CreatedOn, userContext.ResolveIdentity(), DateTime.Now);
            ServiceResponse<JobBookingRequestDTO> databaseInteraction = new ServiceResponse<JobBookingRequestDTO>().SetData(request).AllGood();
            String process = nameof(DoBookingUpdate);

            CustRefUpdate(request.CustRef, trace, process);
            // SetAccount throws for any app other than TailLift when the account differs, so other
            // apps must send the job's current account.
            SetAccount(request.Account, trace, userContext, process);
            SetNotes(request.JobNotes, trace, process);
            SetShipName(request.ShipName, trace, process);
            // A missing status becomes Unknown (0). For a customer whose job is New (3) this is a
            // backward move, so SetStatus throws.
            if (String.IsNullOrEmpty(request.JobStatus))
            {
                request.JobStatus = enJobStatus.Unknown.ToString();
            }
            SetStatus(request.JobStatus.ToEnum<enJobStatus>(), userContext, trace, process);
            SetContact(request.Contact, trace, process);
            if (request.ContactEntity != null)
            {
                SetContactID(request.ContactEntity.PkId, trace, process);
            }

            SetTrace(trace);

            // Saving the item first writes ItemNo, ItemPkId and leg ids back into the request; the
            // loop below relies on request.ItemNo to skip that item.
            databaseInteraction.Merge(this.SaveItemAndUpdateRequest(request, userContext, process, trace));
            if (!databaseInteraction.OK)
            {
                return databaseInteraction;
            }

            if(Format.IsEqualTo(JobTypeRDTO.FormatType.BookingRequest))
            {
                // ToList takes a snapshot, so changes to Items during the updates do not affect
                // the enumeration.
                foreach (ItemDM item in Items.Where(i => i.ItemNo != request.ItemNo).ToList())
                {
                    databaseInteraction.Merge(item.UpdateDirections(request, userContext, Format, trace));
                    if (!databaseInteraction.OK)
                    {
                        return databaseInteraction;
                    }
                }
            }
            if (!databaseInteraction.OK)
            {
                return databaseInteraction;
            }
            // A validation failure comes back with null data, even though the field and item
            // changes above have already been applied.
            Response validation = this.Validate(userContext);
            if (!validation.OK)
            {
                return new ServiceResponse<JobBookingRequestDTO>(validation, null);
            }
            return databaseInteraction;
           
        }

        /// <summary>
        /// Links the request to this job, then either creates a new item or updates the one it
        /// names. A request PkId that differs from the job's PkId throws, and the message carries
        /// both serialised objects. On success the request carries the item and first-leg
        /// identifiers back to the caller.
        /// </summary>
        public Response SaveItemAndUpdateRequest(JobBookingRequestDTO request, IUserContextDM userContext, String process = null, ITraceable trace = null)
        {
            process = process ?? nameof(SaveItemAndUpdateRequest);
            // A trace passed in by DoBookingUpdate is reused, so every change in one update shares
            // the same trace.
            trace = trace ?? new Trace(userContext.ResolveIdentity());

            if (request.PkId == null)
            {
                request.PkId = PkId;
            }
            else if (request.PkId != PkId)
            {
                throw new InvalidOperationException(String.Format("Prevented attempt to save item against wrong job! Request:[{0}] | Job:[{1}]", JsonHelper.SerializeObjectToJson(request), JsonHelper.SerializeObjectToJson(ToRDTO())));
            }
            if (request.ItemPkId == null && request.ItemNo == null)
            {
                // With no item identity and no item data, nothing is saved when the job already
                // has items. Example: a header-only request on a job with one item returns Good.
                // On a job with no items it still creates item 1.
                if (!IsBookingRequestIntendsToSaveItem(request) && Items.Count > 0)
                {
                    return Response.Good;
                }
                Response canDo = CanAddNewItem(userContext);
                if (!canDo.OK)
                {
                    return canDo;
                }
                Response itemConfirm = Response.Good;
                // The new item gets the next free number. It is validated before being added, so
                // an invalid item never reaches Items or the request.
                ItemDM newItem = new ItemDM(this.PkId.Value, ResolveNextItemNumber(), request, userContext, _uow, out itemConfirm);
                Response itemValidation = newItem.ValidateState(userContext);
                if (!itemValidation.OK)
                {
                    return itemValidation;
                }
                Items.Add(newItem);
                request.ItemNo = newItem.ItemNo;
                request.ItemPkId = newItem.PkId.Value;

                // Reads the first leg of the new item, which the code expects the ItemDM
                // constructor to create.
                LegBaseDomainModel leg = newItem.Legs[0];
                request.LegNo = leg.LegNo;
                request.LegId = leg.PkId;

            }
            else
            {
                // Matches by PkId or by ItemNo, and Single throws unless exactly one item matches.
                // Example: if ItemPkId points to item 1 but ItemNo is 2, two items match and it
                // throws.
                ItemDM itemToSave = Items.Where(i => (request.ItemPkId != null && i.PkId.Value == request.ItemPkId.Value) || i.ItemNo == request.ItemNo).Single(); // yes! Single on purpose!
                return itemToSave.DoBookingUpdate(request, userContext, Format, trace);
            }

           return Response.Good;
        }
        /// <summary>
        /// Manifest counterpart of the booking overload: it checks the request against the job
        /// through JobID instead of PkId, creates items under the same per-app limits, and writes
        /// back only ItemNo and ItemPkId, with no leg ids.
        /// </summary>
        public Response SaveItemAndUpdateRequest(JobItemManifestRequestDTO request, IUserContextDM userContext, Trace trace, String process = null)
        {
            process = process ?? nameof(SaveItemAndUpdateRequest);
            trace = trace ?? new Trace(userContext.ResolveIdentity());

            if (request.JobID == null)
            {
                request.JobID = this.PkId;
            }
            else if (request.JobID != this.PkId)
            {
                throw new InvalidOperationException(String.Format("Prevented attempt to save item against wrong job! Request:[{0}] | Job:[{1}]", JsonHelper.SerializeObjectToJson(request), JsonHelper.SerializeObjectToJson(ToRDTO())));
            }

            if (request.ItemPkId == null && request.ItemNo == null)
            {
                Response canDo = CanAddNewItem(userContext);
                if (!canDo.OK)
                {
                    return canDo;
                }
                Response itemConfirm = Response.Good;
                ItemDM newItem = new ItemDM(this.PkId.Value, ResolveNextItemNumber(), request, userContext, _uow, trace, out itemConfirm);
                Response itemValidation = newItem.ValidateState(userContext);
                if (!itemValidation.OK)
                {
                    return itemValidation;
                }
                Items.Add(newItem);
                request.ItemNo = newItem.ItemNo;
                request.ItemPkId = newItem.PkId.Value;
            }
            else
            {
                ItemDM itemToSave = Items.Where(i => (request.ItemPkId != null && i.PkId.Value == request.ItemPkId.Value) || i.ItemNo == request.ItemNo).Single(); // yes! Single on purpose!
            }

            return Response.Good;
        }
        /// <summary>
        /// Private overload used by DoBookingUpdate so the history entry carries the process name;
        /// the public overload below records it without one.
        /// </summary>
        private void SetContact(String newValue, ITraceable trace, String process = null)
        {
            if (this.Contact != newValue)
            {
                SetTrace(trace);
                AddHistory("Contact", this.Contact, newValue, process);
                this.Contact = newValue;
            }
        }
        /// <summary>
        /// Changes ContactID only when both the current and the new value are non-null and differ.
        /// Example: current null and new 42 leaves it null, and a new null never clears a value.
        /// </summary>
        private void SetContactID(int? newValue, ITraceable trace, String process = null)
        {
            if (this.ContactID != null && newValue != null)
            {
                if (this.ContactID.Value != newValue.Value)
                {
                    SetTrace(trace);
                    AddHistory("ContactID", this.ContactID.Value.ToString(), newValue.Value.ToString(), process);
                    this.ContactID = newValue;
                }
            }
        }
        /// <summary>
        /// Records history without a process name.
        /// </summary>
        public void BookingRefUpdate(String newValue, ITraceable trace)
        {
            if (BookingRef != newValue)
            {
                SetTrace(trace);
                AddHistory("BookingRef", BookingRef, newValue);
                BookingRef = newValue;
            }
        }

        /// <summary>
        /// BackOffice users asking for Draft get New instead. Customers cannot move to a lower enum
        /// value; for example InProgress (4) to Received (2) throws. The Status != newStatus check
        /// uses the value before the Draft remapping.
        /// </summary>
        public void SetStatus(enJobStatus newStatus, IUserContextDM userContext, ITraceable trace, String process = null)
        {
            if (Status != newStatus)
            {
                if (userContext.UserType.IsEqualTo(enUserType.BackOffice) && newStatus == enJobStatus.Draft)
                {
                    newStatus = enJobStatus.New;
                }
                else if (userContext.UserType.IsEqualTo(enUserType.Customer) && newStatus < Status)
                {
                    throw new InvalidOperationException(String.Format("{0} are not allowed to go backward in statuses; New status[{1}], Old status [{2}]", enUserType.Customer, newStatus, Status));
                }

                SetTrace(trace);
                AddHistory("Status", this.Status.ToString(), newStatus.ToString(), process);
                Status = newStatus;
            }
        }
        public void SetContact(String newValue, ITraceable trace)
        {
            if (this.Contact != newValue)
            {
                SetTrace(trace);
                AddHistory("Contact", this.Contact, newValue);
                this.Contact = newValue;
            }
        }
        /// <summary>
        /// Looks up the job type by name only when it differs from the current one. An empty name
        /// or a name not in the repository returns a Bad response and leaves the job type
        /// unchanged.
        /// </summary>
        public Response SetJobType(String jobType, ITraceable trace, String process = null)
        {
            if (String.IsNullOrEmpty(jobType))
            {
                return Response.Bad("No empty values allowed for JobType!");
            }
            if ((this._jobType == null) || this._jobType.Name != jobType)
            {
                JobTypeRDTO jobTypeLookup = _uow.CreateDomainRepository<IJobTypeRepository>().FindByName(jobType);
                if (jobTypeLookup == null)
                {
                    return Response.Bad("JobType value [" + jobType + "] does not exist!");
                }

                SetTrace(trace);
                AddHistory("JobType", _jobType == null ? String.Empty : _jobType.Name, jobType, process);
                this._jobType = jobTypeLookup;
            }
            return Response.Good;
        }
        /// <summary>
        /// A new job is inserted, and the repository returns its PkId; an existing job is updated,
        /// and then the base SaveChanges runs. Items are saved only if already loaded, so this
        /// never loads them just to save.
        /// </summary>
        public override void SaveChanges()
        {
            if (this.PkId == null)
            {
                PkId = _uow.CreateDomainRepository<IJobRepository>().Add(ToRDTO());
            }
            else
            {
                _uow.CreateDomainRepository<IJobRepository>().Update(ToRDTO());
                base.SaveChanges();
            }
            if (_items != null)
            {
                foreach (ItemDM item in Items)
                {
                    item.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Only TailLift may change the account. In other apps an equal value passes silently and a
        /// different one throws.
        /// </summary>
        private void SetAccount(string newValue, ITraceable trace, IUserContextDM updatingUserContext, String process = null)
        {
            if (Account != newValue)
            {
                if (updatingUserContext.ResolveApp() != AppSettings.enApp.TailLift)
                {
                    throw new InvalidOperationException("Support for account override is not supported for this application!");
                }
                SetTrace(trace);
                AddHistory("Account", Account, newValue, process);
                Account = newValue;
            }
        }
        /// <summary>
        /// CustRef and Notes accept null or empty, so these setters can clear the field, unlike
        /// SetShipName and SetVoyageNo.
        /// </summary>
        private void CustRefUpdate(String newValue, ITraceable trace, String process = null)
        {
            if (CustRef != newValue)
            {
                SetTrace(trace);
                AddHistory("CustRef", CustRef, newValue, process);
                CustRef = newValue;
            }
        }
        private void SetNotes(string newValue, ITraceable trace, String process = null)
        {
            if (Notes != newValue)
            {
                SetTrace(trace);
                AddHistory("Notes", Notes, newValue, process);
                Notes = newValue;
            }
        }
        /// <summary>
        /// Null or empty input is ignored, so this cannot clear an existing ship name.
        /// </summary>
        private void SetShipName(String newValue, ITraceable trace, String process = null)
        {
            if (!String.IsNullOrEmpty(newValue) && ShipName != newValue)
            {
                SetTrace(trace);
                AddHistory("ShipName", ShipName, newValue, process);
                ShipName = newValue;
            }
        }
        /// <summary>
        /// Null or empty input is ignored, like SetShipName.
        /// </summary>
        private void SetVoyageNo(String newValue, ITraceable trace, String process = null)
        {
            if (!String.IsNullOrEmpty(newValue) && VoyageNo != newValue)
            {
                SetTrace(trace);
                AddHistory("VoyageNo", VoyageNo, newValue, process);
                VoyageNo = newValue;
            }
        }
        /// <summary>
        /// A null date is ignored. History values are formatted with AppPara.DateTime, and an empty
        /// string stands for no previous date.
        /// </summary>
        private void SetShipArrivalDate(DateTime? newValue, ITraceable trace, String process = null)
        {
            if(newValue!=null && ShipArrivalDate != newValue)
            {
                SetTrace(trace);
                AddHistory("ShipArrivalDate", ShipArrivalDate == null ?String.Empty: ShipArrivalDate.Value.ToString(AppPara.DateTime), newValue != null ? newValue.Value.ToString(AppPara.DateTime) : String.Empty, process);
                ShipArrivalDate = newValue;
            }
        }
        /// <summary>
        /// Rebuilds the item list from the repository, wrapping each row in an ItemDM that shares
        /// this unit of work.
        /// </summary>
        private void ReloadItems()
        {
            if (this.PkId != null)
            {
                _items = _uow.CreateDomainRepository<IItemRepository>()
                         .FindAllForJobId(this.PkId.Value)
                         .Select(i => new ItemDM(i, _uow))
                         .ToList();
            }
        }

        private void SetStatusForNewJob(IUserContextDM userContext)
        {
            if (userContext.UserType.IsEqualTo(enUserType.BackOffice))
            {
                this.Status = enJobStatus.New;
            }
        }

        /// <summary>
        /// Returns the highest ItemNo plus one, or 1 when there are no items. Example: items 1, 2
        /// and 5 give 6; gaps are not reused.
        /// </summary>
        private int ResolveNextItemNumber()
        {
            ItemDM lastCreated = Items.OrderByDescending(i => i.ItemNo).FirstOrDefault();
            if (lastCreated == null)
            {
                return 1;
            }
            return lastCreated.ItemNo + 1;
        }

        /// <summary>
        /// True when the request names an existing item or carries any item data (reference, goods
        /// type, description, quantity, weight or cubic).
        /// </summary>
        private Boolean IsBookingRequestIntendsToSaveItem(JobBookingRequestDTO requestDTO)
        {
            if (requestDTO.ItemPkId != null)
            {
                return true;
            }
            if (!String.IsNullOrWhiteSpace(requestDTO.ItemRefNo))
            {
                return true;
            }
            if (!String.IsNullOrWhiteSpace(requestDTO.GoodType))
            {
                return true;
            }
            if (!String.IsNullOrWhiteSpace(requestDTO.GoodDesc))
            {
                return true;
            }
            if (requestDTO.Qty != null)
            {
                return true;
            }
            if (requestDTO.Wgt != null)
            {
                return true;
            }
            if (requestDTO.Cubic != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// FreightPlus_Courier and JobPlus_Med allow at most 3 items and TailLift at most 2; other
        /// apps have no limit. Example: a courier job with 3 items gets a Bad response.
        /// </summary>
        private Response CanAddNewItem(IUserContextDM userContext)
        {
            if (userContext.ResolveApp() == enApp.FreightPlus_Courier || userContext.ResolveApp() == enApp.JobPlus_Med)
            {
                if (Items.Count >= 3)
                {
                    return Response.Bad("Cannot create more then 3 items!");
                }
            }
            if(userContext.ResolveApp() == enApp.TailLift && Items.Count >= 2)
            {
                return Response.Bad("Cannot create more then 2 items!");
            }
            return Response.Good;
        }
        /// <summary>
        /// Builds the persistence DTO. JobID, when set, replaces PkId, and the DG flag comes from
        /// IsDangerous. Each freight DG record is copied with its class and code and a Wgt of 0,
        /// alongside the full freight context.
        /// </summary>
        public JobRDTO ToRDTO()
        {
            JobRDTO rawDataOutput = new JobRDTO()
            {
                PkId = PkId,
                JobType = _jobType,
                Contact = this.Contact,
                ContactID = this.ContactID,
                DispatchGroup = this.DispatchGroup,
                Branch = this.Branch,
                Direction = this.Direction,
                Status = this.Status.ToString(),
                DG = this.IsDangerous(),
                CustRef = CustRef,
                Ref4 = Ref4,
                BookingRef = BookingRef,
                Account = this.Account,
                Notes = this.Notes,
                DateBooked = this.DateBooked,
                ExpectedDeliveryDate = this.ExpectedDeliveryDate,
                TimeReady = this.TimeReady,
                PickupDate = this.PickupDate,
                ShipName = this.ShipName,
                VoyageNo = this.VoyageNo
            };
            rawDataOutput.SetTrace(this);
            if (this.JobID != null)
            {
                rawDataOutput.PkId = this.JobID.Value;
            }
            if(ContextMed != null)
            {
                rawDataOutput.ContextMed = ContextMed.ToRDTO();
            }     
            if(ContextFreight !=null)
            {
                rawDataOutput.SetDGRecord(ContextFreight.DgRecords
                                                        .Select(r => new DGRecordRDTO()
                                                        {
                                                            Class = r.Class,
                                                            Code = r.Code,
                                                            Wgt = 0
                                                           
                                                        }).ToList());
                rawDataOutput.ContextFreight = ContextFreight;
            }
            return rawDataOutput;
        }
        /// <summary>
        /// Mobility projection; Attributes are serialised to a JSON string rather than copied as
        /// objects.
        /// </summary>
        public JobMobilityModel ToMM()
        {
            JobMobilityModel mm = new JobMobilityModel()
            {
                PkID = this.PkId,
                CustRef = CustRef,
                Ref4 = Ref4,
                BookingRef = BookingRef,
                ShipName = ShipName,
                ReleaseNo = ReleaseNo,
                Account = Account,
                CustomImpNumber = CustomImpNumber,
                Attributes = JsonHelper.SerializeObjectToJson(this.Attributes)
            }; ;
            mm.SetTrace(this);
            return mm;
        }

        #region CONSTRUCTORS
        public JobDomainModel() { }
        /// <summary>
        /// Loads the stored job by id and builds from it exactly as the JobRDTO constructor does.
        /// </summary>
        public JobDomainModel(Int64 jobId, IUnitOfWork uow)
        {
            RawDataConstructorBase(uow.CreateDomainRepository<IJobRepository>().Get(jobId), uow);
        }
        public JobDomainModel(JobRDTO jobRDTO, IUnitOfWork uow)
        {
            RawDataConstructorBase(jobRDTO, uow);
        }
        /// <summary>
        /// Creates and inserts a job from a booking request. The out response carries the first
        /// failure: a bad job type returns before anything is stored, and a validation failure
        /// skips the insert. The job row is inserted before the first item is saved, because items
        /// need PkId.
        /// </summary>
        public JobDomainModel(JobBookingRequestDTO request, IUserContextDM userContext, IUnitOfWork uow, out Response validation)
        {
            Trace trace = new Trace(request, userContext.ResolveIdentity());

            MinConstructorBase(request.Account, trace, uow,request.LegDateRequired,request.TimeReady,request.LegDateFinishedBy,request.JobNotes,request.CustRef);
            validation = Response.Good;
            validation = SetJobType(request.JobType,trace , nameof(JobDomainModel) + "_" + nameof(JobBookingRequestDTO) + "_Constructor");
            if(!validation.OK)
            {
                return;
            }
            // Status starts at Unknown (0), so the customer backward rule in SetStatus cannot
            // trigger here. Unlike DoBookingUpdate, a missing JobStatus is not defaulted first.
            SetStatus(request.JobStatus.ToEnum<enJobStatus>(),userContext,trace, nameof(JobDomainModel) + "_" + nameof(JobBookingRequestDTO) + "_Constructor");
            
            SetShipName(request.ShipName, trace, nameof(JobDomainModel) + "_" + nameof(JobBookingRequestDTO) + "_Constructor");
            SetVoyageNo(request.VoyageNo, trace, nameof(JobDomainModel) + "_" + nameof(JobBookingRequestDTO) + "_Constructor");
            SetShipArrivalDate(request.ShipArrivalDate, trace, nameof(JobDomainModel) + "_" + nameof(JobBookingRequestDTO) + "_Constructor");
            Contact = request.Contact;
            if (request.ContactEntity != null)
            {
                ContactID = request.ContactEntity.PkId;
            }
            Branch = request.Branch;
            DispatchGroup = request.DispatchGroup;
            // BookingRef also becomes ConsNo below. Example: with no OrderNo both are empty, and
            // JobPlus_Med validation then reports that a consignment number is required.
            BookingRef = request.OrderNo == null ? String.Empty : request.OrderNo.ToString();

            // The freight context copies DG records (an empty list when none are sent) and the
            // from/to party details straight from the request.
            if (userContext.ResolveApp() == enApp.FreightPlus_Courier || userContext.ResolveApp() == enApp.JobPlus_Med)
            {
                ContextFreight = new JobContextFreightRDTO()
                {
                    ConsNo = BookingRef,
                    DgRecords = request.ContextFreight?.DGRecords?.Select(dg => new DGRecordRDTO
                    {
                        Class = dg.Class,
                        PkId = dg.PkId,
                        Code = dg.Code,
                        Wgt = dg.Wgt
                    }).ToList() ?? new List<DGRecordRDTO>(),
                    RefNo = request.ContextFreight?.RefNo,
                    ToConsigneePkId = request.ToPkId,
                    FromConsigneePkId = request.FromPkId,
                    FromName = request.FromName,
                    FromAdd1 = request.FromAdd1,
                    FromAdd2 = request.FromAdd2,
                    FromAdd3 = request.FromAdd3,
                    FromSite = request.FromSite,
                    ToName = request.ToName,
                    ToAdd1 = request.ToAdd1,
                    ToAdd2 = request.ToAdd2,
                    ToAdd3 = request.ToAdd3,
                    ToSite = request.ToSite
                };
            }
            if (request.ContextMed != null)
            {
                ContextMed = new JobMedContext(request.ContextMed);
            }

            // Inserting here sets PkId before SaveItemAndUpdateRequest runs; that call's result
            // replaces the validation result.
            validation = Validate(userContext);
            if (validation.OK)
            {
                PkId = _uow.CreateDomainRepository<IJobRepository>().Add(ToRDTO());
                validation = SaveItemAndUpdateRequest(request, userContext);
            }
        }
        /// <summary>
        /// Creates and inserts a job from a manifest request using the trace supplied by the
        /// caller. References Ref1 to Ref4 and Direction come from the request.
        /// </summary>
        public JobDomainModel(JobManifestRequestDTO request, Trace trace,IUserContextDM userContext, IUnitOfWork uow, out Response validation)
        {
            MinConstructorBase(request.Account, trace, uow, request.LegDateRequired, request.TimeReady, request.LegDateFinishedBy, request.Notes, request.CustRef);
            validation = Response.Good;
            validation = SetJobType(request.JobType, trace, nameof(JobDomainModel) + "_" + nameof(JobManifestRequestDTO) + "_Constructor");
            if (!validation.OK)
            {
                return;
            }
            SetStatus(request.JobStatus.ToEnum<enJobStatus>(), userContext, trace, nameof(JobDomainModel) + "_" + nameof(JobManifestRequestDTO) + "_Constructor");

            Contact = request.Contact;
            Branch = request.Branch;
            DispatchGroup = request.DispatchGroup;
            Ref1 = request.Ref1;
            Ref2 = request.Ref2;
            Ref3 = request.Ref3;
            Ref4 = request.Ref4;

            Direction = request.Direction;
            BookingRef = request.OrderNo == null ? string.Empty : request.OrderNo.ToString();

            // For these apps the freight context's party details come from the first job item, so
            // the request must contain at least one item.
            if (userContext.ResolveApp() == enApp.FreightPlus_Courier || userContext.ResolveApp() == enApp.JobPlus_Med)
            {
                var firstLeg = request.JobItems[0];//Contexts should never be at leg level
                ContextFreight = new JobContextFreightRDTO()
                {
                    ConsNo = BookingRef,
                    DgRecords = new List<DGRecordRDTO>(),
                    RefNo = request.ContextFreight?.RefNo,
                    ToConsigneePkId = firstLeg.ToConsigneeID == null ? null : (Int64?)firstLeg.ToConsigneeID,
                    FromConsigneePkId = firstLeg.FromConsigneeID == null ? null : (Int64?)firstLeg.FromConsigneeID,
                    FromName = firstLeg.FromName,
                    FromAdd1 = firstLeg.FromAdd1,
                    FromAdd2 = firstLeg.FromAdd2,
                    FromAdd3 = firstLeg.FromAdd3,
                    FromSite = firstLeg.FromLocation,
                    ToName = firstLeg.ToName,
                    ToAdd1 = firstLeg.ToAdd1,
                    ToAdd2 = firstLeg.ToAdd2,
                    ToAdd3 = firstLeg.ToAdd3,
                    ToSite = firstLeg.ToLocation
                };
            }
            if (request.ContextMed != null)
            {
                ContextMed = new JobMedContext(request.ContextMed);
            }
            validation = Validate(userContext);
            if (validation.OK)
            {
                PkId = _uow.CreateDomainRepository<IJobRepository>().Add(ToRDTO());
                // Items that pass validation are numbered 1, 2, 3 in request order, since each is
                // added before the next number is worked out. A rejected item is not added, so the
                // next item reuses its number.
                Response itemConfirm = Response.Good;
                // Each item result is merged into validation, so a failed item keeps the whole
                // request failed and its errors are returned.
                foreach (JobItemManifestRequestDTO jobItem in request.JobItems)
                {
                    validation.Merge(AddNewItem(jobItem, trace, userContext, out itemConfirm));
                }
            }
            
        }
        /// <summary>
        /// Creates one manifest item with the next number, validates it, and only on success adds
        /// it and writes its ItemNo and ItemPkId back to the request item.
        /// </summary>
        public Response AddNewItem(JobItemManifestRequestDTO jobItem, Trace trace, IUserContextDM userContext, out Response itemConfirm)
        {
            ItemDM newItem = new ItemDM(this.PkId.Value, ResolveNextItemNumber(), jobItem, userContext, _uow, trace, out itemConfirm);
            Response itemValidation = newItem.ValidateState(userContext);
            if (!itemValidation.OK)
            {
                return itemValidation;
            }
            Items.Add(newItem);
            jobItem.ItemNo = newItem.ItemNo;
            jobItem.ItemPkId = newItem.PkId.Value;
            return itemValidation;
        }
        /// <summary>
        /// Copies a stored JobRDTO into this model. PkId must be present. A blank status maps to
        /// Unknown. The freight context is taken over as-is. Attributes are keyed by Name, and
        /// ToDictionary throws if two share a name.
        /// </summary>
        protected void RawDataConstructorBase(JobRDTO jobRDTO, IUnitOfWork uow)
        {
            MinConstructorBase(jobRDTO.Account, new Trace(jobRDTO.CreatedBy, jobRDTO.CreatedOn, jobRDTO.LastUpdatedBy, jobRDTO.LastUpdatedOn), uow, jobRDTO.PickupDate, jobRDTO.TimeReady, jobRDTO.ExpectedDeliveryDate, jobRDTO.Notes,jobRDTO.CustRef);
            PkId = jobRDTO.PkId.Value;
            _jobType = jobRDTO.JobType;
            Branch = jobRDTO.Branch;
            DispatchGroup = jobRDTO.DispatchGroup;
            Direction = jobRDTO.Direction;
            BookingRef = jobRDTO.BookingRef;
            ShipName = jobRDTO.ShipName;
            VoyageNo = jobRDTO.VoyageNo;
            ReleaseNo = jobRDTO.ReleaseNo;
            Contact = jobRDTO.Contact;
            ContactID = jobRDTO.ContactID;
            CustomImpNumber = jobRDTO.CustomImpNumber;
            Ref4 = jobRDTO.Ref4;
            Status = String.IsNullOrWhiteSpace(jobRDTO.Status) ? enJobStatus.Unknown : jobRDTO.Status.ToEnum<enJobStatus>();
            if(jobRDTO.Attributes != null)
            {

                Attributes = jobRDTO.Attributes.ToDictionary(a => a.Name, a => a);
            }
            else
            {
                Attributes = new Dictionary<string, AttributeRDTO>();
            }
            ContextFreight = jobRDTO.ContextFreight;
            if (jobRDTO.ContextMed != null)
            {
                ContextMed = new JobMedContext(jobRDTO.ContextMed);
            }
        }
        /// <summary>
        /// Shared start of every non-default constructor: it stores the unit of work that later
        /// repository calls use, and sets optional fields only when given. Whitespace-only strings
        /// and null dates leave a field at its default. The trace is applied last.
        /// </summary>
        protected void MinConstructorBase(String accountCode, ITraceable trace, IUnitOfWork uow,
                                                 DateTime? pickupDate = null, 
                                                 String timeReady = null, 
                                                 DateTime? expectedDeliveryDate = null,
                                                 String notes = null,
                                                 String custRef = null)
        {
            _uow = uow;
            Account = accountCode;
            if (!String.IsNullOrWhiteSpace(notes))
            {
                Notes = notes;
            }
            if (expectedDeliveryDate != null)
            {
                ExpectedDeliveryDate = expectedDeliveryDate;
            }
            if (pickupDate != null)
            {
                PickupDate = pickupDate;
            }
            if (!String.IsNullOrWhiteSpace(timeReady))
            {
                TimeReady = timeReady;
            }
            if (!String.IsNullOrWhiteSpace(custRef))
            {
                CustRef = custRef;
            }
            SetTrace(trace);
        }
        #endregion

        /// <summary>
        /// The numeric order matters: SetStatus blocks customers from moving to a lower value, and
        /// Unknown (0) is also what a blank stored status maps to.
        /// </summary>
        public enum enJobStatus
        {
            Unknown = 0,
            Draft = 1,
            Received = 2,
            New = 3,
            InProgress = 4,
            Done = 5,
            InsAccepted = 6,
            Posted = 7
        }
    }
}
