using Infrastructure.Traceability;
using Newtonsoft.Json;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.Consignee;
using Dallerel.Model.Data.Manifest;
using Dallerel.Model.Data.Store;
using DalleRel.Model._Common;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Barcode;
using DalleRel.Model.Manifest;
using DalleRel.Model.User;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DalleRel.Model.Consignee
{
    public partial class ConsigneeDM : DomainModelBase, ILocation
    {
        #region Attributes

        /// <summary>
        /// Cached store code. It is filled by the StoreRDTO constructor or by CheckIfCarStore, and
        /// CheckIfCarStore reads it to skip the repository lookup.
        /// </summary>
        private string StoreCode { get; set; }
        /// <summary>
        /// Account value that marks a consignee as shared. It is compared ignoring case, so
        /// "commonconsignees" also matches.
        /// </summary>
        public static string CommonAccountName { get { return "COMMONCONSIGNEES"; } }

        /// <summary>
        /// Account must be set before this is read, because Equals is called on it directly.
        /// </summary>
        protected bool IsCommonConsignee {
            get
            {
                if (Account.Equals(CommonAccountName, StringComparison.OrdinalIgnoreCase)) return true;
                return false;
            }
        }

        #endregion

        #region Constructors

        public ConsigneeDM() : base() { }

        /// <summary>
        /// Loads the record by key through the consignee repository, then builds from it with the
        /// same unit of work.
        /// </summary>
        public ConsigneeDM(int pkId, IUnitOfWork uow) : this(uow.CreateDomainRepository<IConsigneeRepository>().Get(pkId), uow) { }

        /// <summary>
        /// For loading from backend w/ Store
        /// </summary>
        /// <param name="sRDTO"></param>
        /// <param name="uow"></param>
        public ConsigneeDM(StoreRDTO sRDTO, IUnitOfWork uow) : this((ConsigneeRDTO)sRDTO, uow) 
        {
            // Runs after the chained ConsigneeRDTO constructor, so the store code is added on top
            // of the base fields.
            StoreCode = sRDTO.StoreCode;
        }

        /// <summary>
        /// For loading from backend; the record is also the trace.
        /// </summary>
        public ConsigneeDM(ConsigneeRDTO cRDTO, IUnitOfWork uow)
            : this(cRDTO.PkId, cRDTO.Account, cRDTO.Name, cRDTO.DepotName, cRDTO.Add, cRDTO.Suburb, cRDTO.City, cRDTO.Country, cRDTO.PostCode, cRDTO.SiteCode,
                  cRDTO.Lat, cRDTO.Long, cRDTO, uow)
        {
            RateAs = cRDTO.RateAs;
        }

        private ConsigneeDM(int? uid, string account, string name, string depotName, string ad1, string ad2, string ad3, string country, string postalCode, string siteCode, 
            double? latitude, double? longitude,
            ITraceable trace, IUnitOfWork uow) : base() 
        {
            _uow = uow;
            // The int key widens to long. A null uid leaves PkId without a value, and ToRDTO then
            // leaves the DTO key unset.
            PkId = uid == null ? new long?() : (long)uid;
            Name = name;
            Account = account;
            Ad1 = ad1;
            // Address line 2 goes to Suburb and line 3 to City.
            Suburb = ad2;
            City = ad3;
            Country = country;
            PostalCode = postalCode;
            DepotName = depotName;
            SiteCode = siteCode;
            Latitude = latitude;
            Longitude = longitude;
            SetTrace(trace);
        }

        #endregion

        #region Properties

        public override int EntityType { get { return (int)DalleRel.Model._Base.enDomaiModels.Consignee; } }

        [Required]
        [AllowTraceableUpdate]
        public string Name { get; set; }

        [Required]
        public string Account { get; set; }

        /// <summary>
        /// Adresses Mixed pairs
        /// </summary>
        [Required]
        [AllowTraceableUpdate]
        public string Ad1 { get; set; }

        [AllowTraceableUpdate]
        public string Suburb { get; set; }

        [AllowTraceableUpdate]
        public string City { get; set; }

        public string Country { get; set; }
        public string PostalCode { get; private set; }

        /// <summary>
        /// Cordinates to an Item's DestinationAddress eg. dropoff
        /// </summary>
        [AllowTraceableUpdate]
        public double? Latitude { get; private set;  }
        /// <summary>
        /// Cordinates to an Item's DestinationAddress eg. dropoff
        /// </summary>
        [AllowTraceableUpdate]
        public double? Longitude { get; private set; }


        public long SiteCodeId { get; set; }
        
        public string SiteCode { get; private set; }

        /// <summary>
        /// Maximum number of cages that can be stored at this depot (store) location
        /// </summary>
        public int CageCapacity { get; set; }


        #endregion

        #region SpecialProperties
        public string PinNumber { get; set; }
        public bool RequiresPinWhenKnown { get; set; }
        public bool RequiresPinWhenUnknown { get; set; }
        #endregion

        #region Special Propertites

        /// <summary>
        /// Preferable all consignee should belong to a store however 
        /// since the Consignee is still a seperate database table from a store. 
        /// There is no way to guarantee it at database level.
        /// </summary>
        public string DepotName { get; private set; }

        /// <summary>
        /// Is called RateAs from braledex but this is the corresponding store code for the consignee name
        /// </summary>
        public string RateAs { get; private set; } 

        #endregion

        /// <summary>
        /// Only common consignees are restricted, and they need a back-office user. Any other
        /// consignee returns Good for every user.
        /// </summary>
        public Response IsUserAllowedToUpdate(IUserContextDM userContext)
        {
            if (IsCommonConsignee && !userContext.IsBackOfficeUser) return Response.Bad("User is not authorised to edit common consignees!");

            return Response.Good;
        }

        /// <summary>
        /// Looks the store up by consignee Name, not by key. Any repository failure is rethrown
        /// with the consignee id, and the original kept as the inner exception. PkId must have a
        /// value for that message to build.
        /// </summary>
        public string GetStoreCode(IUnitOfWork uow)
        {
            try
            {
                return uow.CreateDomainRepository<IStoreRepository>().GetStoreCode(Name);
            }
            catch (Exception exc)
            {
                throw new Exception(string.Format("Unable to resolve [StoreCode] for consignee id [{0}]!", this.PkId.Value), exc);
            }
        }

        /// <summary>
        /// Tries to find the corresponding store (based on this consignee)
        /// </summary>
        /// <returns></returns>
        public bool CheckIfCarStore()
        {
            // A store code already present means the store is known, so no lookup is done and true
            // is returned.
            if (string.IsNullOrEmpty(StoreCode))
            {
                // Matches by Name and uses the unit of work kept at construction, so it needs a
                // constructor that set _uow.
                StoreRDTO rdto = _uow.CreateDomainRepository<IStoreRepository>().FindCarStoreByName(this.Name);
                if (rdto == null) return false;
                else this.StoreCode = rdto.StoreCode;
            }

            return true;
        }

        /// <summary>
        /// Runs the overload with a null argument.
        /// </summary>
        public Response ValidateState() { return ValidateState(null); }

        public ConsigneeRDTO ToRDTO()
        {
            var rdto = new ConsigneeRDTO()
            {
                Account = this.Account,
                Name = this.Name,
                Add = this.Ad1,
                Suburb = this.Suburb,
                City = this.City,
                PostCode = this.PostalCode,
                DepotName = this.DepotName,
                SiteCode = this.SiteCode,
                Lat = this.Latitude,
                Long  = this.Longitude
            };

            // Narrows the long key to int, so a key above int.MaxValue does not fit.
            if (this.PkId.HasValue) rdto.PkId = (int)this.PkId;

            // Copies trace details from this model to the DTO.
            rdto.SetTrace(this);

            return rdto;
        }

    }
}//end of ns
