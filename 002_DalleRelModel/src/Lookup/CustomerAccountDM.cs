using Dallerel.Model.Public.Customer;
using Dallerel.Model.Public.Orders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Lookup
{
    /// <summary>
    /// Customer account domain mapping
    /// </summary>
    public class CustomerAccountDM : DomainModelBase
    {
        /// <summary>
        /// Account number
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Account name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Is default account
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Prefix that identifies booking prefix 
        /// </summary>
        public string Prefix { get; private set; }

        /// <summary>
        /// List of stores account
        /// </summary>
        private List<CustomerAccountDM> _storeAccounts;
        /// <summary>
        /// List of store account
        /// </summary>
        public List<CustomerAccountDM> GetStoreAccounts(DalleRel.Model.User.IUserContextDM userContext,
            Func<System.Linq.Expressions.Expression<Func<Dallerel.Model.Data.Customer.CustomerRDTO, bool>>, List<Dallerel.Model.Data.Customer.CustomerRDTO>> finder, 
            bool forceReload = false)
        { 
            // Store accounts are loaded only for the mobility app. Every other app gets a new
            // empty list, and nothing is cached for it.
            if (userContext.ResolveApp() == Infrastructure.AppSettings.enApp.MobilePlus)
            {
                //Use special trick to get store information back to mobility platform
                if (_storeAccounts == null || forceReload)
                {
                    // Stores are accounts flagged IsStore whose parent is this account. The result
                    // is cached until forceReload is passed.
                    _storeAccounts = finder(c => c.IsStore == true && c.ParentAccount == this.Account)
                      .Select(c => new CustomerAccountDM(c)).ToList();
                }

                return _storeAccounts;
            }
            else
            {
                return new List<CustomerAccountDM>();
            }
        }

        /// <summary>
        /// List of child accounts
        /// </summary>
        private List<CustomerAccountDM> _childAccounts;
        /// <summary>
        /// List child accounts
        /// </summary>
        public List<CustomerAccountDM> GetChildAccounts(Dallerel.Model.Data.IUnitOfWork uow, bool forceReload = false)
        {
            Dallerel.Model.Data.Customer.ICustomerRepository cRepo = uow.CreateDomainRepository<Dallerel.Model.Data.Customer.ICustomerRepository>();

            // An empty cached list is fetched again, so an account with no children queries the
            // repository on every call.
            if (this._childAccounts == null || this._childAccounts.Count == 0 || forceReload)
                ///Re-fetch the list because caller ask for it or it was not loaded before
                this._childAccounts = cRepo.FindAll(c => c.ParentAccount == this.Account)
                  .Select(c => new CustomerAccountDM(c)).ToList();

            // Keeps the getter from returning null, so callers can iterate over the result.
            if (this._childAccounts == null)
                this._childAccounts = new List<CustomerAccountDM>();

            return this._childAccounts;

        }

        /// <summary>
        /// Get order no that belongs to a specific account prefix
        /// </summary>
        public SystemGeneratedNoDTO ResolveOrderNo(string bookingRef)
        {
            // The order number is built from the booking reference and this account's prefix.
            return new SystemGeneratedNoDTO(bookingRef, this.Prefix);
        }


        #region To DTO conversions

        /// <summary>
        /// Converts domain model to Mobility DTO
        /// </summary>
        public CustomerDTO ToDTO()
        {
            return new CustomerDTO()
            {
                Name = this.Name,
                Account = this.Account
            };
        }
        #endregion

        public CustomerAccountDM()
        {
        }

        public CustomerAccountDM(Dallerel.Model.Data.Customer.CustomerRDTO dbCust)
        {
            this.SetData(dbCust.Account, dbCust.Name, dbCust.Prefix);
        }

        /// <summary>
        /// Resolves the account of the current user. It throws when the finder returns no matching
        /// record, so callers never get an empty model.
        /// </summary>
        public CustomerAccountDM(DalleRel.Model.User.IUserContextDM userContext,
            Func<System.Linq.Expressions.Expression<Func<Dallerel.Model.Data.Customer.CustomerRDTO, bool>>, Dallerel.Model.Data.Customer.CustomerRDTO> finder)
        {
            //Account DM is resolved based on account id coming from a user
            string userAccount = userContext.ResolveAccount();

            Dallerel.Model.Data.Customer.CustomerRDTO dbAccount = finder(c => c.Account == userAccount);

            if (dbAccount == null) throw new InvalidOperationException("Unable to resolve customer account from user identity!");

            this.SetData(dbAccount.Account, dbAccount.Name, dbAccount.Prefix);

        }

        /// <summary>
        /// Unlike the user-context constructor, this one does not check for a missing account. A
        /// null from GetByAccount throws when its fields are read.
        /// </summary>
        public CustomerAccountDM(string account, Dallerel.Model.Data.IUnitOfWork uow)
        {
            Dallerel.Model.Data.Customer.CustomerRDTO dbAccount = uow.CreateDomainRepository<Dallerel.Model.Data.Customer.ICustomerRepository>().GetByAccount(account);

            this.SetData(dbAccount.Account, dbAccount.Name, dbAccount.Prefix);

        }

        /// <summary>
        /// Sets account data with all needed information
        /// </summary>
        private void SetData(string account, string name, string prefix)
        {
            this.Account = account;
            this.Name = name;
            this.Prefix = prefix;
        }
    }
}
