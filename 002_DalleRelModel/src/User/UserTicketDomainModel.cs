/*
 * Carries a signed-in user's session: the names of app, domain and DB account, plus role, fleet,
 * identity and the active One sub-domain link. The enum-taking constructor stamps the dates and
 * Basic access, and Authenticate later records fleet, role and identity. ApparentFleet,
 * ApparentAccount and ResolveAccount choose the effective fleet or account from the user type and
 * any impersonated account. GenerateIdentityDataAcessRules turns that choice into a predicate over
 * a chosen string property. OneSetSubDomain and OneResetSubDomain switch the active link, which
 * changes Identity, UserOriginId and the URL from ResolveApiUrl.
 */
using DalleRel.Model.Consignee;
using Infrastructure.AppSettings;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Consignee;
using Dallerel.Model.Data.Resource;
using Infrastructure;
using Infrastructure.ExtensionMethods;
using System.Collections.Generic;
using Newtonsoft.Json;
using Infrastructure.Helpers;
using System.Linq.Expressions;
using DalleRel.Model.Lookup;

using System;
using System.Linq;
using Dallerel.Model.Public.Users;

namespace DalleRel.Model.User
{
  public class UserTicketDomainModel : ModelBase, IUserContextDM, IPortalUserContext
    {        
        public UserTicketDomainModel() { }

        public UserTicketDomainModel(enApp app, enDomain domain, enDBAccount dBAccount)
        {
            // Enum values are stored as their names and are later compared as strings,
            // case-insensitively in IsOne and ApparentFleet.
            App = app.ToString();
            Domain = domain.ToString();
            DBAccount = dBAccount.ToString();

            SetConstructorDates();
            // Only this constructor sets the dates and Basic level. The parameterless one leaves
            // AccessLevel at the enum's zero value and leaves the dates null.
            AccessLevel = enUserTickaetAccessLevel.Basic;
        }

        public enUserTickaetAccessLevel AccessLevel { get; set; }

        public int AppID { get; set; }
        public string App { get; set; }
        public string Domain { get; set; }
        public string DBAccount { get; set; }
        public string Module { get; set; }

        public string ClientSpec { get; set; }
        public string Email { get; set; }

        public string AppVersion { get; set; }
        public string CloudVersion { get; set; }
        public string WebApiUrl { get; set; }
        public string TemplateVersion { get; set; }

        public int HostMode { get; set; }
        public string ClientLog { get; set; }
        public long? DeviceID { get; set; }

        public string LoginError { get; set; }

        /// <summary>
        /// trakway server i.e.  TrakwayUser / DefaultUser etc
        /// </summary>
        public string UserType { get; set; }
        public bool IsBackOfficeUser => UserType.IsEqualTo(enUserType.BackOffice);

        [JsonProperty]
        public string UserRole { get; private set; }
        
        public DateTime? ClientLoggedAt { get; set; }

        public string ClientFunction { get; set; }
        public bool LicensingExpired { get; set; }

        public DateTime? TicketIssuedAt { get; set; }
        public DateTime? CreatedOn { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }

        public int UserOriginId { get; set; }

        [JsonProperty]
        public string Driver { get; private set; }
        [JsonProperty]
        public string Fleet { get; private set; }
        [JsonProperty]
        public string[] Fleets { get; private set; }
        [JsonProperty]
        public bool MultipleFleets { get; private set; }

        public List<FleetPoolMemebrshipDTO> FleetPoolMemberships { get; private set; }

        /// <summary>
        /// backoffice users identify as
        /// null/account/fleet (for the host/backoffice)
        /// </summary>
        public bool IsImpersonating
        {
            get
            {
                // Impersonation needs both a BackOffice user type and a non-blank impersonated
                // account; a customer with AccountImpersonating set is not impersonating.
                if (UserType.IsEqualTo(enUserType.BackOffice) && !string.IsNullOrWhiteSpace(AccountImpersonating))
                { return true; }
                else { return false; }
            }
        }

        public string AccountImpersonating { get; set; }

        /// <summary>
        /// user identity is a uniqueIdentifier (ref spread across modules)
        /// </summary>
        [JsonProperty]
        public string Identity { get; private set; }

        [JsonIgnore]
        /// <summary>
        /// depends .. (host users have the impersonating account -  null for no impersonatingaccount)
        /// </summary>
        public string ApparentFleet
        {
            get
            {
                // Upper-casing both sides makes the type check case-insensitive, and a null
                // UserType gives null and so falls to Fleet. The impersonated account is used
                // whenever it is non-null, even if blank, and a blank value then reaches the
                // Identity fallback below.
                var userFleet = (this.UserType?.ToUpper() == enUserType.BackOffice.ToString().ToUpper() && this.AccountImpersonating != null) ? this.AccountImpersonating : this.Fleet;

                // For example, Fleet "Na" with Identity "F01_D7" gives "F01_D7". If Identity is
                // also blank, the blank or "Na" value itself is returned.
                if (string.IsNullOrWhiteSpace(userFleet) || userFleet == "Na")
                {
                    if (!string.IsNullOrWhiteSpace(Identity))
                    {
                        userFleet = Identity;
                    }
                }

                return userFleet;
            }
        }

        /// <summary>
        /// account role could be null or customer of certain account
        /// </summary>
        [JsonIgnore]
        public string ApparentAccount
        {
            get
            {
                string account = null;
                // BackOffice gives the impersonated account, possibly null. Customer gives the raw
                // Fleet without the Identity fallback that ResolveAccount applies. Any other type
                // gives null.
                if (UserType.IsEqualTo(enUserType.BackOffice))
                {
                    account = AccountImpersonating;
                }
                else if (UserType.IsEqualTo(enUserType.Customer))
                {
                    account = Fleet;
                }

                return account;
            }
        }

        public Expression<System.Func<T, bool>> GenerateIdentityDataAcessRules<T>(Expression<System.Func<T, string>> externalProp, IUnitOfWork uow)
        {
            //1. lambda lifted to T 
            var ustLimitParameter = Expression.Parameter(typeof(T), "ustLimit");
            // The selector is rebound onto the fresh parameter, so each of the three lambdas below
            // reads the same property path through one parameter.
            Expression propToTarget = Infrastructure
                                        .Helpers
                                        .ExpressionHelper
                                        .ResolveProperty(ustLimitParameter, externalProp);

            if (this.UserType.IsEqualTo(enUserType.Customer))
            {
                //subjob customer (can be sub job)
                var cDM = new CustomerAccountDM(this.ResolveAccount(), uow);

                //get self and children
                var caLimited = cDM.GetChildAccounts(uow);
                // The user's own account is added after its children. For example, account A1 with
                // child A2 gives the list [A2, A1] and the predicate x => list.Contains(x.prop).
                caLimited.Add(cDM);

                //### create expression
                var exValue = Expression<System.Func<T, bool>>.Constant(caLimited.Select(ca=> ca.Account).ToList());
                // List<string>.Contains is called by name with the list embedded as a constant.
                // The account set is therefore fixed when the expression is built, not when it is
                // evaluated.
                var exCall = Expression<System.Func<T, bool>>.Call(exValue, "Contains", null, propToTarget);

                var constantJobNoAccess = Expression.Lambda<System.Func<T, bool>>(exCall, new[] { ustLimitParameter });

                return constantJobNoAccess;
            }
            else if (this.UserType.IsEqualTo(enUserType.BackOffice) && !AccountImpersonating.IsNullOrEmpty())
            {
                var impersonatedAccount = Expression.Constant(ApparentAccount);
                // An impersonating back-office user sees only rows whose property equals the
                // impersonated account exactly.
                var accountAccess = Expression.Lambda<System.Func<T, bool>>(Expression.Equal(propToTarget, impersonatedAccount), new[] { ustLimitParameter });
                return accountAccess;
            }
            else
            {
                // Every other user, including a back-office user who is not impersonating, gets an
                // always-true predicate, so no rows are filtered out.
                var highLevel = Expression.Constant(true);
                var constantCanAccess = Expression.Lambda<System.Func<T, bool>>(highLevel, new[] { ustLimitParameter });
                return constantCanAccess;
            }
        }

        public string ResolveIdentity()
        {
            // Identity is used only when ApparentFleet is null; a blank ApparentFleet is returned
            // as it is.
            return ApparentFleet ?? this.Identity;
        }

        public bool HasAccount
        {
            get
            {
                // This is true exactly when ResolveAccount takes one of its account branches
                // rather than its final null branch.
                if (this.IsImpersonating || this.UserType.IsEqualTo(enUserType.Customer)) { return true; }
                else { return false; }
            }
        }

        public string ResolveAccount() 
        {
            // Impersonation is checked first. A customer's account is its resolved identity, which
            // can differ from ApparentAccount when the fleet is blank or "Na".
            if (IsImpersonating)
            {
                return AccountImpersonating;
            }
            else if (this.UserType.IsEqualTo(enUserType.Customer))
            {
                return this.ResolveIdentity();
            }
            else
            {
                return null;
            }
        }
        
        public void Authenticate(string fleet, string role, string identity = null, string driver = null, List<string> OptionalFleets = null, List<FleetPoolMemebrshipDTO> fleetPoolMeberships = null)
        {
            if (OptionalFleets!=null) {
            // MultipleFleets follows the list passed. Fleets is replaced by any list passed, even
            // an empty one.
            this.MultipleFleets = OptionalFleets.Count > 1;
                this.Fleets = OptionalFleets.ToArray();
            }
            // A null driver keeps any driver set by an earlier call.
            if (driver != null)
            {
                this.Driver = driver;
            }

            // Without an explicit identity, one is built from the trimmed fleet, plus an
            // underscore and the trimmed driver when a driver is given. For example, fleet " F01 "
            // with driver "D7" gives "F01_D7". On this path fleet must not be null, because Trim
            // is called on it.
            if (identity == null)
            {
                this.Identity = fleet.Trim();
                if (driver != null)
                {
                    this.Identity = $"{this.Identity}_{driver.Trim()}";
                }
            }
            else
            {
                this.Identity = identity;
            }

            if (fleetPoolMeberships != null)
            {
                FleetPoolMemberships = fleetPoolMeberships;
            }

            // Fleet is stored untrimmed, so it can differ from the identity built above by
            // surrounding spaces.
            this.Fleet = fleet;
            this.UserRole = role;
            // LoginError is reset to an empty string, not null, on every call that reaches this
            // point.
            LoginError = string.Empty;
        }

        #region ONE related
        [JsonProperty]
        /// <summary>
        /// 1link user sessions only {Track & Trace - Booking App} 
        /// which app are we currently looking at
        /// </summary>
        public OneLinkToSubDomainDM OneActiveSubDomain { get; private set; }

        [JsonIgnore]
        /// <summary>
        /// look at subdomains
        /// </summary>
        public bool IsOne
        {
            get
            {
                // A null or blank App is never One; otherwise App is compared with the current
                // culture, ignoring case.
                if (!string.IsNullOrWhiteSpace(this.App))
                {
                    if (this.App.Equals(enApp.One.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
       
        public enApp GetOneDomain()
        {
            // With no active link, a One session reports One itself.
            if (this.OneActiveSubDomain != null)
            {
                return this.OneActiveSubDomain.BaseApp;
            }
            else
            {
                return enApp.One;
            }
        }

        [JsonIgnore]
        public string AppName
        {
            get
            {
                // For One sessions the name comes from the active link's base app, so it changes
                // with OneSetSubDomain; other sessions return the stored App string.
                if (this.IsOne)
                {
                    return this.GetOneDomain().ToString();
                }
                else
                {
                    return this.App;
                }
            }
        }

        public enApp ResolveApp()
        {
            // Parses AppName back into enApp, so a One session with an active link resolves to the
            // link's base app.
            return this.AppName.ToEnum<enApp>();
        }
        
        public void OneSetSubDomain(OneLinkToSubDomainDM newLink)
        {
            if (newLink == null) { throw new InvalidOperationException("New link cannot be null!"); }

            // The origin is checked before the link is stored, so a refused link changes nothing.
            if (!newLink.OrigineId.HasValue) { throw new InvalidOperationException("Origin id has not been set for  a base app" + newLink.BaseApp.ToString() + "]"); }
            this.OneActiveSubDomain = newLink;

            // The long origin is narrowed by an explicit cast; in an unchecked context a value
            // above int.MaxValue wraps instead of throwing.
            this.UserOriginId = (int)newLink.OrigineId.Value;

            // The link's Identity replaces the ticket's own only once the link has been validated.
            // Until then the previous identity stays, while the link and origin change.
            if (newLink.IsValid)
            {
                this.Identity = newLink.Identity;
            }
        }

        public void OneResetSubDomain()
        {
            this.OneActiveSubDomain = null;
            // Identity becomes empty rather than null, so ResolveIdentity no longer falls back to
            // a real identity after a reset.
            this.Identity = string.Empty;
            this.UserOriginId = 0;
        }

        #region access levels

        public bool SupportAccessLevel(enUserTickaetAccessLevel level)
        {
            // The enums' numeric values are compared, so any requested level numerically at or
            // below the ticket's own level passes.
            if ( (int)this.AccessLevel >= (int)level)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// depends on one app inner app settings - WebApiUrl is always Core web api url
        /// </summary>
        /// <returns></returns>
        public string ResolveApiUrl()
        {
            // Outside One sessions, or with no active link, the core WebApiUrl is returned. An
            // active link without an Identity throws instead of falling back.
            if (IsOne && this.OneActiveSubDomain != null)
            {
                if (!OneActiveSubDomain.IsValid) { throw new InvalidOperationException("Cannot resolve api url for invalid one link!"); }
                return this.OneActiveSubDomain.ApiUrl;
            }
            else
            {
                return this.WebApiUrl;
            }
        }
        #endregion
        #endregion

        public ConsigneeDM GetDefaultStore(IUnitOfWork uow)
        {
            var attrRepo = uow.CreateDomainRepository<IResourceRepository>();
            var consRepo = uow.CreateDomainRepository<IConsigneeRepository>();

            // The role is checked before any repository call, so a non-store user fails without
            // touching data.
            if (!this.UserRole.IsEqualTo(enUserRoles.Store))
            {
                throw new InvalidOperationException("Failed only store users are allowed for this action!");
            }

            string storeID;
            ConsigneeDM result;
            try
            {
                // The depot id is read as a fleet attribute. Any failure is rethrown naming the
                // fleet and the attribute, with the cause kept as the inner exception.
                storeID = attrRepo.GetAttribute(this.Fleet, enAttributeType.FleetDepotId.ToString());
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Fleet [{this.Fleet}] has no or incorrectly setup attribute of type [{enAttributeType.FleetDepotId.ToString()}]!", ex);
            }

            try
            {
                // Convert.ToInt32 turns a null id into 0 and throws FormatException on non-numeric
                // text. Either that error or a failed lookup is wrapped with the offending id in
                // the message.
                result = new ConsigneeDM(consRepo.Get(Convert.ToInt32(storeID)), uow);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Invalid depot ref of [{storeID}] has been assign as part of the attribute [{enAttributeType.FleetDepotId.ToString()}] for fleet [{this.Fleet}]!", ex);
            }

            return result;
        }

        void SetConstructorDates()
        {
            // These use local time, not UTC, and each field reads the clock separately, so the
            // three values can differ slightly.
            this.TicketIssuedAt = DateTime.Now;
            this.ClientLoggedAt = DateTime.Now;
            this.CreatedOn = DateTime.Now;
        }
    }
}
