/*
 * Holds one fleet record as a domain model, with loading, validated edits, history tracking and
 * saving. There are two ways in: the constructor taking a FleetDTO checks the fleet number and
 * then runs UpdateData, while the constructor taking a Guid loads a FleetRDTO from the resource
 * repository and copies it in through BuildFromRawData. Every property has a private setter, so
 * later edits go through UpdateData, which calls one private Set method per field. Each Set method
 * marks the trace and records old and new values with AddHistory only when the value really
 * changes. SaveChanges turns the state into a FleetRDTO, hands it to the resource repository and
 * then calls the base save.
 */
using System;
using Dallerel.Model.Data.DispatchMode;
using Dallerel.Model.Data.Resource;
using DalleRel.Model.API.Responses;
using Dallerel.Model.Data;
using Infrastructure.Traceability;
using DalleRel.Model.Resource;
using DalleRel.Model.User;
using Dallerel.Model.Public.Resources;
using Responses = DalleRel.Model.API.Responses;

namespace DalleRel.Model.Fleet
{
    // Fleet Domain Model
    public class FleetDM:DomainModelBase
    {
        /// <summary>
        /// The member names of this enum, turned into text with ToString, are the only non-empty
        /// values SetBasis accepts for Basis.
        /// </summary>
        public enum BasisOptions{ Km, Hrs};
        /// <summary>
        /// Casts the Fleet member of the shared enDomaiModels enum to int, so the base class can
        /// tell which kind of domain model this instance is.
        /// </summary>
        public override int EntityType
        {
            get { return (int)DalleRel.Model._Base.enDomaiModels.Fleet; }
        }

        /// <summary>
        /// Stays Guid.Empty for a fleet built from a DTO until SaveChanges assigns a new one; a
        /// loaded fleet takes it from the stored record.
        /// </summary>
        public Guid GUID { get; private set; }
        /// <summary>
        /// Number has no Set method and UpdateData never touches it, so it is fixed once it is set
        /// by either constructor.
        /// </summary>
        public string Number { get; private set; }
        public string Role { get; private set; }
        public string FleetType { get; private set; }
        public string Rego { get; private set; }
        public string Description { get; private set; }
        public string Category { get; private set; }
        public string Address { get; private set; }
        public string Address2 { get; private set; }
        public string HuboNo { get; private set; }
        public string Phone { get; private set; }
        public bool Active { get; private set; }
        public bool Trailer { get; private set; }
        public bool Subbie { get; private set; }
        public string Notes { get; private set; }
        public string Branch { get; private set; }
        public bool Data { get; private set; }
        public int? RadioId { get; private set; }
        public string NavSystemId { get; private set; }
        public string DeviceId { get; private set; }
        /// <summary>
        /// DisaptchMode holds the name and DisaptchModeId the repository key for that name;
        /// SetDispatchMode sets both together, so they must not be assigned separately.
        /// </summary>
        public string DisaptchMode { get; private set; }
        public long? DisaptchModeId { get; private set; }
        public string Login { get; private set; }
        /// <summary>
        /// Password is kept and passed on as given, and only its history entries are masked.
        /// </summary>
        public string Password { get; private set; }
        public bool UseAvl2 { get; private set; }
        /// <summary>
        /// Basis holds null, an empty string, or a BasisOptions member name, because SetBasis
        /// rejects anything else.
        /// </summary>
        public string Basis { get; private set; }
        public decimal? OverheadPerKM { get; private set; }
        public long? StartRuc { get; private set; }
        public long? RUCPrepaidKM { get; private set; }
        public DateTime? RegoExpireDate { get; private set; }
        public int? RegoPeriod { get; private set; }
        public DateTime? COFExpireDate { get; private set; }
        public int? COFPeriod { get; private set; }
        public long? LastServiceKM { get; private set; }
        public long? ServiceEveryKM { get; private set; }
        public DateTime? PurchaseDate { get; private set; }
        public decimal? PurchaseCost { get; private set; }
        public long? PurchaseKM { get; private set; }

        /// <summary>
        /// Saves through the unit of work: the GUID is filled first, then the record goes to the
        /// resource repository, and only then does the base class finish its part of the save.
        /// </summary>
        public override void SaveChanges()
        {
            // A new fleet gets its identity here, on the first save, and not in the constructor,
            // so ToDTO on an unsaved fleet returns the text of Guid.Empty.
            if (GUID == Guid.Empty) 
            {
                GUID = Guid.NewGuid();
            }
            var resourceRepository = _uow.CreateDomainRepository<IResourceRepository>();
            // ToRDTO must come after the GUID step so the saved record carries the new GUID and
            // not an empty one.
            resourceRepository.Save(ToRDTO());
            base.SaveChanges();
            return;
        }

        /// <summary>
        /// Copies every editable field from the DTO in a fixed order and returns Good, or the first
        /// Bad response given by the dispatch mode or basis check. Number and GUID are not read
        /// from the DTO.
        /// </summary>
        public Responses.Response UpdateData(FleetDTO data, IUserContextDM userContext)
        {
            // One trace, built from the calling user's identity, is shared by every setter below,
            // so all changes from one call are tied to the same identity.
            var trace = new Infrastructure.Traceability.Trace(userContext.ResolveIdentity());
            string process = "UpdateData";
            Responses.Response resp = Responses.Response.Good;
            // All history entries from this call carry the process name "UpdateData".
            SetBranch(data.Branch, trace, process);
            SetRole(data.Role, trace, process);
            SetFleetType(data.FleetType, trace, process);

            SetDescription(data.Description, trace, process);
            SetCategory(data.Category, trace, process);
            SetHuboNo(data.HuboNo, trace, process);
            SetPhone(data.Phone, trace, process);
            SetTrailer(data.Trailer, trace, process);
            SetSubbie(data.Subbie, trace, process);
            SetNotes(data.Notes, trace, process);
            SetActive(data.Active, trace, process);
            SetAddress(data.Address, trace, process);
            SetAdress2(data.Address2, trace, process);
            SetData(data.Data, trace, process);
            SetRadioId(data.RadioId, trace, process);
            SetNavSystemId(data.NavSystemId, trace, process);
            SetDeviceId(data.DeviceId, trace, process);
            // Only SetDispatchMode and SetBasis can refuse a value, and their responses are
            // checked straight away.
            resp = SetDispatchMode(data.DisptachType, trace, process);
            // Fields set above keep their new values when this returns early, and fields below
            // stay as they were; for example, a bad dispatch mode leaves Branch and Phone changed
            // but Login and Basis untouched.
            if (!resp.OK) return resp;// Invalid Dispatch Mode provided
            SetPassword(data.Password, trace, process);
            SetLogin(data.Login, trace, process);
            SetUseAvl2(data.UseAvl2, trace, process);
            // Basis is checked after dispatch mode, so if both are invalid the caller only sees
            // the dispatch mode error.
            resp = SetBasis(data.Basis, trace, process);
            if (!resp.OK) return resp;
            SetOverheadPerKM(data.OverheadPerKM, trace, process);
            SetStartRuc(data.StartRuc, trace, process);
            SetRUCPrepaidKM(data.RUCPrepaidKM, trace, process);
            SetRego(data.Rego, trace, process);
            SetRegoExpireDate(data.RegoExpireDate, trace, process);
            SetRegoPeriod(data.RegoPeriod, trace, process);
            SetCOFExpireDate(data.COFExpireDate, trace, process);
            SetCOFPeriod(data.COFPeriod, trace, process);
            SetLastServiceKM(data.LastServiceKM, trace, process);
            SetServiceEveryKM(data.ServiceEveryKM, trace, process);
            SetPurchaseCost(data.PurchaseCost, trace, process);
            SetPurchaseDate(data.PurchaseDate, trace, process);
            SetPurchaseKM(data.PurchaseKM, trace, process);


            // Reaching this line means SetBasis returned Good, so the result here is always Good.
            return resp;
        }
        /// <summary>
        /// Each private setter below follows this shape: compare the new value with the current
        /// one, and do nothing on a match; on a change, call SetTrace, add a history entry only
        /// when PkId has a value, and then assign.
        /// </summary>
        private void SetBranch(string newBranch, ITraceable trace, string process = null)
        {
            // C# string != compares the text, and null differs from an empty string, so going from
            // null to "" counts as a change and writes history.
            if (Branch != newBranch)
            {
                SetTrace(trace);
                // When PkId has no value, the change is applied but no history entry is written.
                if (PkId.HasValue)
                    AddHistory("Branch", Branch, newBranch, process);
                Branch = newBranch;
            }
            return;
        }
        private void SetRole(string newRole, ITraceable trace, string process = null)
        {
            if (Role != newRole)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Role", Role, newRole, process);
                Role = newRole;
            }
            return;
        }
        private void SetFleetType(string newFleetType, ITraceable trace, string process = null)
        {
            if (FleetType != newFleetType)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("FleetType", FleetType, newFleetType, process);
                FleetType = newFleetType;
            }
            return;
        }

        private void SetDescription(string newDescription, ITraceable trace, string process = null)
        {
            if (Description != newDescription)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Description", Description, newDescription, process);
                Description = newDescription;
            }
            return;
        }
        private void SetCategory(string newCategory, ITraceable trace, string process = null)
        {
            if (Category != newCategory)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Category", Category, newCategory, process);
                Category = newCategory;
            }
            return;
        }
        private void SetHuboNo(string newHuboNo, ITraceable trace, string process = null)
        {
            if (HuboNo != newHuboNo)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("HuboNo", HuboNo, newHuboNo, process);
                HuboNo = newHuboNo;
            }
            return;
        }
        private void SetPhone(string newPhone, ITraceable trace, string process = null)
        {
            if (Phone != newPhone)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Phone", Phone, newPhone, process);
                Phone = newPhone;
            }
            return;
        }
        /// <summary>
        /// For bool fields the history gets bool.ToString output, that is "True" or "False".
        /// </summary>
        private void SetTrailer(bool newTrailer, ITraceable trace, string process = null)
        {
            if (Trailer != newTrailer)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Trailer", Trailer.ToString(), newTrailer.ToString(), process);
                Trailer = newTrailer;
            }
            return;
        }
        private void SetSubbie(bool newSubbie, ITraceable trace, string process = null)
        {
            if (Subbie != newSubbie)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Subbie", Subbie.ToString(), newSubbie.ToString(), process);
                Subbie = newSubbie;
            }
            return;
        }
        private void SetNotes(string newNotes, ITraceable trace, string process = null)
        {
            if (Notes != newNotes)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Notes", Notes, newNotes, process);
                Notes = newNotes;
            }
            return;
        }
        private void SetActive(bool newActive, ITraceable trace, string process = null)
        {
            if (Active != newActive)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Active", Active.ToString(), newActive.ToString(), process);
                Active = newActive;
            }
            return;
        }
        private void SetAddress(string newAdress, ITraceable trace, string process = null)
        {
            if (Address != newAdress)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Address", Address, newAdress, process);
                Address = newAdress;
            }
            return;
        }
        private void SetAdress2(string newAdress2, ITraceable trace, string process = null)
        {
            if (Address2 != newAdress2)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Address2", Address2, newAdress2, process);
                Address2 = newAdress2;
            }
            return;
        }
        private void SetData(bool newData, ITraceable trace, string process = null)
        {
            if (Data != newData)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Data", Data.ToString(), newData.ToString(), process);
                Data = newData;
            }
            return;
        }
        /// <summary>
        /// For nullable fields, ToString on a value with no content gives an empty string, so
        /// clearing RadioId 5 records "5" as old and "" as new.
        /// </summary>
        private void SetRadioId(int? newRadioId, ITraceable trace, string process = null)
        {
            if (RadioId != newRadioId)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("RadioId", RadioId.ToString(), newRadioId.ToString(), process);
                RadioId = newRadioId;
            }
            return;
        }
        private void SetNavSystemId(string newNavSystemId, ITraceable trace, string process = null)
        {
            if (NavSystemId != newNavSystemId)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("NavSystemId", NavSystemId, newNavSystemId, process);
                NavSystemId = newNavSystemId;
            }
            return;
        }
        private void SetDeviceId(string newDeviceId, ITraceable trace, string process = null)
        {
            if (DeviceId != newDeviceId)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("DeviceId", DeviceId, newDeviceId, process);
                DeviceId = newDeviceId;
            }
            return;
        }
        /// <summary>
        /// Validates the name against the dispatch mode repository, and only when it differs from
        /// the current name, so an unchanged name is never looked up again.
        /// </summary>
        private Responses.Response SetDispatchMode(string newDispatchMode, ITraceable trace, string process = null)
        {
            if (DisaptchMode != newDispatchMode)
            {
                var repo = _uow.CreateDomainRepository<IDispatchModeRepository>();
                var r = repo.FindByName(newDispatchMode);// the dispatch mode that matches with the name provided
                // Any name the repository cannot find is refused before anything changes, so
                // DisaptchMode and DisaptchModeId stay as they were.
                if (r == null)
                    return Responses.Response.Bad("Invalid DisaptchMode of [" + newDispatchMode + "] is specified!");

                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("DisaptchModeId", DisaptchModeId.ToString(), r.PkId.ToString(), process);
                DisaptchMode = newDispatchMode;
                DisaptchModeId = r.PkId;
            }
            return Responses.Response.Good;
        }

        /// <summary>
        /// The change is recorded with "***" on both sides, so the history shows that the password
        /// changed but never its value.
        /// </summary>
        private void SetPassword(string newPassword, ITraceable trace, string process = null)
        {
            if (Password != newPassword)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Password", "***", "***", process);
                Password = newPassword;
            }
            return;
        }
        private void SetLogin(string newLogin, ITraceable trace, string process = null)
        {
            if (Login != newLogin)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Login", Login, newLogin, process);
                Login = newLogin;
            }
            return;
        }
        /// <summary>
        /// Same change-detect, trace and history pattern as the other bool setters.
        /// </summary>
        private void SetUseAvl2(bool newUseAvl2, ITraceable trace, string process = null)
        {
            if (UseAvl2 != newUseAvl2)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("UseAvl2", UseAvl2.ToString(), newUseAvl2.ToString(), process);
                UseAvl2 = newUseAvl2;
            }

        }
        /// <summary>
        /// Accepts only the BasisOptions names or an empty value and reports any other value as a
        /// Bad response, leaving Basis unchanged.
        /// </summary>
        private Responses.Response SetBasis(string newBasis, ITraceable trace, string process = null)
        {
            if (Basis != newBasis)
            {
                // The check is exact and case-sensitive: "Km", "Hrs", null and "" pass, but "km"
                // or "Hours" return Bad.
                if (newBasis != BasisOptions.Hrs.ToString() && newBasis != BasisOptions.Km.ToString() && !string.IsNullOrEmpty(newBasis))
                    return Responses.Response.Bad("Invalid Basis type of [" + newBasis + "] provided! Please refer to BasisOptions for valid options!");

                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Basis", Basis, newBasis, process);
                Basis = newBasis;
            }
            return Responses.Response.Good;
        }
        /// <summary>
        /// Decimal values go into history through ToString, so 1.50 and 1.5 are equal for the !=
        /// test yet would show different text.
        /// </summary>
        private void SetOverheadPerKM(decimal? newOverheadPerKM, ITraceable trace, string process = null)
        {
            if (OverheadPerKM != newOverheadPerKM)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("OverheadPerKM", OverheadPerKM.ToString(), newOverheadPerKM.ToString(), process);
                OverheadPerKM = newOverheadPerKM;
            }
            return;
        }
        /// <summary>
        /// StartRuc, RUCPrepaidKM and the other long? fields below follow the same nullable
        /// pattern, where null compares unequal to any number, including 0.
        /// </summary>
        private void SetStartRuc(long? newStartRuc, ITraceable trace, string process = null)
        {
            if (StartRuc != newStartRuc)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("StartRuc", StartRuc.ToString(), newStartRuc.ToString(), process);
                StartRuc = newStartRuc;
            }
            return;
        }
        private void SetRUCPrepaidKM(long? newRUCPrepaidKM, ITraceable trace, string process = null)
        {
            if (RUCPrepaidKM != newRUCPrepaidKM)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("RUCPrepaidKM", RUCPrepaidKM.ToString(), newRUCPrepaidKM.ToString(), process);
                RUCPrepaidKM = newRUCPrepaidKM;
            }
            return;
        }
        private void SetRego(string newRego, ITraceable trace, string process = null)
        {
            if (Rego != newRego)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("Rego", Rego, newRego, process);
                Rego = newRego;
            }
            return;
        }
        /// <summary>
        /// DateTime? history text comes from DateTime.ToString, so its format follows the current
        /// culture of the running thread.
        /// </summary>
        private void SetRegoExpireDate(DateTime? newRegoExpireDate, ITraceable trace, string process = null)
        {
            if (RegoExpireDate != newRegoExpireDate)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("RegoExpireDate", RegoExpireDate.ToString(), newRegoExpireDate.ToString(), process);
                RegoExpireDate = newRegoExpireDate;
            }
            return;
        }
        private void SetRegoPeriod(int? newRegoPeriod, ITraceable trace, string process = null)
        {
            if (RegoPeriod != newRegoPeriod)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("RegoPeriod", RegoPeriod.ToString(), newRegoPeriod.ToString(), process);
                RegoPeriod = newRegoPeriod;
            }
            return;
        }
        /// <summary>
        /// Same nullable-date pattern as RegoExpireDate: a change from null to a date records an
        /// empty old value.
        /// </summary>
        private void SetCOFExpireDate(DateTime? newCOFExpireDate, ITraceable trace, string process = null)
        {
            if (COFExpireDate != newCOFExpireDate)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("COFExpireDate", COFExpireDate.ToString(), newCOFExpireDate.ToString(), process);
                COFExpireDate = newCOFExpireDate;
            }
            return;
        }
        private void SetCOFPeriod(int? newCOFPeriod, ITraceable trace, string process = null)
        {
            if (COFPeriod != newCOFPeriod)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("COFPeriod", COFPeriod.ToString(), newCOFPeriod.ToString(), process);
                COFPeriod = newCOFPeriod;
            }
            return;
        }
        private void SetLastServiceKM(long? newLastServiceKM, ITraceable trace, string process = null)
        {
            if (LastServiceKM != newLastServiceKM)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("LastServiceKM", LastServiceKM.ToString(), newLastServiceKM.ToString(), process);
                LastServiceKM = newLastServiceKM;
            }
            return;
        }
        /// <summary>
        /// The service fields are stored as given, and nothing here ties ServiceEveryKM to
        /// LastServiceKM.
        /// </summary>
        private void SetServiceEveryKM(long? newServiceEveryKM, ITraceable trace, string process = null)
        {
            if (ServiceEveryKM != newServiceEveryKM)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("ServiceEveryKM", ServiceEveryKM.ToString(), newServiceEveryKM.ToString(), process);
                ServiceEveryKM = newServiceEveryKM;
            }
            return;
        }

        /// <summary>
        /// Same pattern as the other nullable setters; an unchanged cost writes no trace or
        /// history.
        /// </summary>
        private void SetPurchaseCost(decimal? newPurchaseCost, ITraceable trace, string process = null)
        {
            if (PurchaseCost != newPurchaseCost)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("PurchaseCost", PurchaseCost.ToString(), newPurchaseCost.ToString(), process);
                PurchaseCost = newPurchaseCost;
            }
            return;
        }
        private void SetPurchaseDate(DateTime? newPurchaseDate, ITraceable trace, string process = null)
        {
            if (PurchaseDate != newPurchaseDate)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("PurchaseDate", PurchaseDate.ToString(), newPurchaseDate.ToString(), process);
                PurchaseDate = newPurchaseDate;
            }
            return;
        }
        /// <summary>
        /// This is the last setter UpdateData calls, so it runs only when both the dispatch mode
        /// and basis checks passed.
        /// </summary>
        private void SetPurchaseKM(long? newPurchaseKM, ITraceable trace, string process = null)
        {
            if (PurchaseKM != newPurchaseKM)
            {
                SetTrace(trace);
                if (PkId.HasValue)
                    AddHistory("PurchaseKM", PurchaseKM.ToString(), newPurchaseKM.ToString(), process);
                PurchaseKM = newPurchaseKM;
            }
            return;
        }
        /// <summary>
        /// Copies every field straight from the stored record with no setters, so loading calls
        /// neither SetTrace nor AddHistory and runs no dispatch mode or basis checks.
        /// </summary>
        private void BuildFromRawData(FleetRDTO fleetRDTO)
        {
            GUID = fleetRDTO.GUID;
            Number = fleetRDTO.Number;
            Branch = fleetRDTO.Branch;
            Role = fleetRDTO.Role;
            FleetType = fleetRDTO.FleetType;
            Description = fleetRDTO.Description;
            Category = fleetRDTO.Category;
            HuboNo = fleetRDTO.HuboNo;
            Phone = fleetRDTO.Phone;
            Trailer = fleetRDTO.Trailer;
            Subbie = fleetRDTO.Subbie;
            Notes = fleetRDTO.Notes;
            Active = fleetRDTO.Active;
            Address = fleetRDTO.Address;
            Address2 = fleetRDTO.Address2;
            Data = fleetRDTO.Data;
            RadioId = fleetRDTO.RadioId;
            NavSystemId = fleetRDTO.NavSystemId;
            DeviceId = fleetRDTO.DeviceId;
            DisaptchMode = fleetRDTO.DispatchMode;
            DisaptchModeId = fleetRDTO.DispatchModeId;
            Password = fleetRDTO.Password;
            Login = fleetRDTO.Login;
            UseAvl2 = fleetRDTO.UseAvl2;
            Basis = fleetRDTO.Basis;
            OverheadPerKM = fleetRDTO.OverheadPerKM;
            StartRuc = fleetRDTO.StartRuc;
            RUCPrepaidKM = fleetRDTO.RUCPrepaidKM;
            Rego = fleetRDTO.Rego;
            RegoExpireDate = fleetRDTO.RegoExpireDate;
            RegoPeriod = fleetRDTO.RegoPeriod;
            COFExpireDate = fleetRDTO.COFExpireDate;
            COFPeriod = fleetRDTO.COFPeriod;
            LastServiceKM = fleetRDTO.LastServiceKM;
            ServiceEveryKM = fleetRDTO.ServiceEveryKM;
            PurchaseCost = fleetRDTO.PurchaseCost;
            PurchaseDate = fleetRDTO.PurchaseDate;
            PurchaseKM = fleetRDTO.PurchaseKM;
        }

        /// <summary>
        /// Builds the outward-facing DTO from the current state, giving GUID as text and the
        /// dispatch mode by name in DisptachType.
        /// </summary>
        public FleetDTO ToDTO()
        {
            // DisaptchModeId is not copied, so DTO users only see the name, and UpdateData turns
            // that name back into a key through the repository.
            return new FleetDTO {GUID = GUID.ToString(),
                                    Number = Number,
                                    Branch = Branch,
                                    Role = Role,
                                    FleetType = FleetType,
                                    Description = Description,
                                    Category = Category,
                                    HuboNo = HuboNo,
                                    Phone = Phone,
                                    Trailer = Trailer,
                                    Subbie = Subbie,
                                    Notes = Notes,
                                    Active = Active,
                                    Address = Address,
                                    Address2 = Address2,
                                    Data = Data,
                                    RadioId = RadioId,
                                    NavSystemId = NavSystemId,
                                    DeviceId = DeviceId,
                                    DisptachType = DisaptchMode,
                                    Password = Password,
                                    Login = Login,
                                    UseAvl2 = UseAvl2,
                                    Basis = Basis,
                                    OverheadPerKM = OverheadPerKM,
                                    StartRuc = StartRuc,
                                    RUCPrepaidKM = RUCPrepaidKM,
                                    Rego = Rego,
                                    RegoExpireDate = RegoExpireDate,
                                    RegoPeriod = RegoPeriod,
                                    COFExpireDate = COFExpireDate,
                                    COFPeriod = COFPeriod,
                                    LastServiceKM = LastServiceKM,
                                    ServiceEveryKM = ServiceEveryKM,
                                    PurchaseCost = PurchaseCost,
                                    PurchaseDate = PurchaseDate,
                                    PurchaseKM = PurchaseKM};
        }

        /// <summary>
        /// Builds the persistence record used by SaveChanges, and unlike ToDTO it carries both the
        /// dispatch mode key and its name.
        /// </summary>
        private FleetRDTO ToRDTO()
        {
            return new FleetRDTO
            {
                GUID = GUID,
                Number = Number,
                Branch = Branch,
                Role = Role,
                FleetType = FleetType,
                Description = Description,
                Category = Category,
                HuboNo = HuboNo,
                Phone = Phone,
                Trailer = Trailer,
                Subbie = Subbie,
                Notes = Notes,
                Active = Active,
                Address = Address,
                Address2 = Address2,
                Data = Data,
                RadioId = RadioId,
                NavSystemId = NavSystemId,
                DeviceId = DeviceId,
                DispatchModeId = DisaptchModeId,
                DispatchMode = DisaptchMode,
                Password = Password,
                Login = Login,
                UseAvl2 = UseAvl2,
                Basis = Basis,
                OverheadPerKM = OverheadPerKM,
                StartRuc = StartRuc,
                RUCPrepaidKM = RUCPrepaidKM,
                Rego = Rego,
                RegoExpireDate = RegoExpireDate,
                RegoPeriod = RegoPeriod,
                COFExpireDate = COFExpireDate,
                COFPeriod = COFPeriod,
                LastServiceKM = LastServiceKM,
                ServiceEveryKM = ServiceEveryKM,
                PurchaseCost = PurchaseCost,
                PurchaseDate = PurchaseDate,
                PurchaseKM = PurchaseKM
            };
        }
        /// <summary>
        /// Creates a new fleet from a DTO and reports problems through the out response, not with
        /// exceptions, so the caller must check response.OK before using or saving the object.
        /// </summary>
        public FleetDM(FleetDTO fleetDTO, IUnitOfWork uow, IUserContextDM userContext, out Responses.Response response)
        {
            response = Responses.Response.Good;
            _uow = uow;
            var resourceRepository = _uow.CreateDomainRepository<IResourceRepository>();
            // A null or empty fleet number stops construction here, before any repository lookup,
            // and every other field stays at its default value.
            if (string.IsNullOrEmpty(fleetDTO.Number))
            {
                response = Responses.Response.Bad("Valid fleet number is required!");
                return;
            }
            // The number must not already be stored; a match returns Bad and leaves Number unset.
            var dbFleetRDTO = resourceRepository.FindFleetByNumber(fleetDTO.Number);
            if (dbFleetRDTO != null)
            {
                response = Responses.Response.Bad("Fleet number [" + fleetDTO.Number + "] already reservered in the DataBase!");
                return;
            }
            // Number is set directly because no setter exists for it and UpdateData skips it.
            Number = fleetDTO.Number;
            // Whatever UpdateData returns becomes the constructor's response, so an invalid
            // dispatch mode or basis gives a partly filled fleet with a Bad response.
            response = UpdateData(fleetDTO, userContext);
        }
        /// <summary>
        /// Loads an existing fleet by its GUID through the resource repository, then fills every
        /// field from the returned record.
        /// </summary>
        public FleetDM(Guid guid, IUnitOfWork uow)
        {
            _uow = uow;
            var resourceRepository = _uow.CreateDomainRepository<IResourceRepository>();
            var fleetRDTO = resourceRepository.GetFleet(guid);
            BuildFromRawData(fleetRDTO);
        }
    } // end fleet class
}
