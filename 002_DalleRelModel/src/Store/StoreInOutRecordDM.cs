/*
 * Tracks one car-store record, identified by RefNo, through check-in and relocation between store
 * locations. It converts to and from CheckInOutRecordRDTO for the store repository. SaveChanges
 * inserts the record when it has no PkId and updates it otherwise. ResolveNewInstance copies the
 * vehicle details into a fresh, unsaved record with the identity, account, people, dates and
 * location cleared.
 */
namespace DalleRel.Model.Store
{
    using Infrastructure.Traceability;
    using Dallerel.Model.Data;
    using Dallerel.Model.Data.Base;
    using Dallerel.Model.Data.Store;
    using DalleRel.Model.API.Responses;
    using System;

    public class StoreInOutRecordDM : DomainModelBase
    {
        #region Properties

        /// <summary>
        /// Every instance reports the CarStoreRecord domain-model code.
        /// </summary>
        public override int EntityType
        {
            get
            {
                return (int)DalleRel.Model._Base.enDomaiModels.CarStoreRecord;
            }
        }

        public string RefNo { get; private set; }

        public string Make { get; private set; }

        public string Model { get; private set; }

        public string Type { get; private set; }

        public string Colour { get; private set; }

        public string Account { get; private set; }

        public string ChargeCode { get; private set; }

        public bool CheckedIn { get; private set; }

        public string CheckedInBy { get; private set; }

        public DateTime? DateIn { get; private set; }

        public string CheckedOutBy { get; private set; }

        public DateTime? DateOut { get; private set; }

        public string Location { get; private set; }

        public string StoreCode { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A new, unsaved record: only RefNo and the trace are set, and PkId stays unset, so the
        /// first save inserts it.
        /// </summary>
        public StoreInOutRecordDM(string refNo, ITraceable trace, IUnitOfWork uow)
        {
            this._uow = uow;
            this.RefNo = refNo;
            SetTrace(trace);
        }

        public StoreInOutRecordDM(CheckInOutRecordRDTO rdto, IUnitOfWork uow)
        {
            this._uow = uow;
            BuildFromRDTO(rdto);
        }

        #endregion Constructors

        #region Methods

        public CheckInOutRecordRDTO ToRDTO()
        {
            var rdto = new CheckInOutRecordRDTO()
            {
                PkId = this.PkId,
                RefNo = this.RefNo,
                Make = this.Make,
                Model = this.Model,
                Type = this.Type,
                Colour = this.Colour,
                ChargeCode = this.ChargeCode,
                Account = this.Account,
                StoreCode = this.StoreCode,
                Location = this.Location,
                CheckedIn = this.CheckedIn,
                CheckedInBy = this.CheckedInBy,
                DateIn = this.DateIn,
                CheckedOutBy = this.CheckedOutBy,
                DateOut = this.DateOut,
            };

            // Passes this record as the trace source, so the RDTO carries the record's audit trail
            // as well as its field values.
            rdto.SetTrace(this);

            return rdto;
        }

        public Response Relocate(StoreLocationRDTO location, ITraceable trace)
        {
            this.Location = location.Code;
            StoreCode = location.StoreCode;

            SetTrace(trace);

            return Response.Good;
        }

        /// <summary>
        /// A record can be checked in only once, and DateIn marks whether it has been. The check-in
        /// user and date come from the trace's last-updated values, e.g. a trace updated by a given
        /// user at 10:00 sets CheckedInBy to that user and DateIn to 10:00.
        /// </summary>
        public Response CheckIn(StoreLocationRDTO location, ITraceable trace)
        {
            if (!DateIn.HasValue)
            {
                Relocate(location, trace);

                this.CheckedInBy = trace.LastUpdatedBy;
                this.CheckedIn = true;
                this.DateIn = trace.LastUpdatedOn;

                SetTrace(trace);

                return Response.Good;
            }

            // The date is shown as dd/MM/yy; DateIn is known to have a value at this point.
            var msg = string.Format("Item [{0}] has been already checked in into location [{1}] by [{2}] on [{3}]", RefNo, Location, CheckedInBy, DateIn.Value.ToString("dd/MM/yy"));
            return Response.Bad(msg);
        }

        /// <summary>
        /// RefNo, Make, Model, Type, Colour, ChargeCode and StoreCode carry over to the copy. It
        /// goes through the RDTO constructor, so it shares this record's unit of work and trace.
        /// </summary>
        public StoreInOutRecordDM ResolveNewInstance()
        {
            var newRecordRDTO = this.ToRDTO();

            // Clearing PkId makes the copy save as a new row instead of overwriting this one.
            newRecordRDTO.PkId = null;

            newRecordRDTO.Account = null;

            newRecordRDTO.CheckedInBy = null;
            newRecordRDTO.CheckedOutBy = null;

            newRecordRDTO.DateIn = null;
            newRecordRDTO.DateOut = null;

            newRecordRDTO.Location = null;

            return new StoreInOutRecordDM(newRecordRDTO, this._uow);
        }

        /// <summary>
        /// The base save always runs first. The PkId check then chooses between updating the stored
        /// record and inserting a new one.
        /// </summary>
        public override void SaveChanges()
        {
            base.SaveChanges();

            if (PkId.HasValue)
            {
                var repo = _uow.CreateDomainRepository<IStoreRepository>();
                repo.UpdateCarStoreRecord(this.ToRDTO());
            }
            else
            {
                var repo = _uow.CreateDomainRepository<IStoreRepository>();
                // The id returned by the insert is kept, so a second save of the same instance
                // updates that row instead of adding another.
                PkId = repo.AddAndSaveCarCheckInOutRecord(ToRDTO());
            }
        }

        /// <summary>
        /// Copies every RDTO field and then its trace; the trace is applied last.
        /// </summary>
        private void BuildFromRDTO(CheckInOutRecordRDTO rdto)
        {
            PkId = rdto.PkId;
            RefNo = rdto.RefNo;
            Model = rdto.Model;
            Make = rdto.Make;
            Type = rdto.Type;
            Colour = rdto.Colour;
            Account = rdto.Account;
            ChargeCode = rdto.ChargeCode;
            StoreCode = rdto.StoreCode;
            Location = rdto.Location;
            CheckedIn = rdto.CheckedIn;
            CheckedInBy = rdto.CheckedInBy;
            DateIn = rdto.DateIn;
            CheckedIn = rdto.CheckedIn;
            CheckedOutBy = rdto.CheckedOutBy;
            DateOut = rdto.DateOut;

            SetTrace(rdto);
        }

        #endregion Methods
    }
}
