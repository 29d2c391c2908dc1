/*
 * Wraps one contact record (ContactRDTO) that is either loaded by key or built from field values,
 * and saves it through the unit of work's contact repository. Update lets only back-office users
 * change fields, and it goes through six setters. A setter acts only when the value differs: it
 * stamps the caller's trace and writes a history entry if the record already has a key.
 * ValidateState requires a non-blank Account and runs both at the end of Update and before
 * SaveChanges writes anything. SaveChanges inserts when PkId is null and copies the new key to
 * both the record and the base; otherwise it updates by key.
 */
using Infrastructure.Traceability;
using DalleRel.Model.API.Responses;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Contact;
using Dallerel.Model.Public.Contact;
using DalleRel.Model.User;
using System;
using System.Collections.Generic;

namespace DalleRel.Model.Contact
{
    public class ContactDM : DomainModelBase
    {
        /// <summary>
        /// The record that every setter reads and writes. It comes from the repository in the key
        /// constructor or is built fresh in the field constructor.
        /// </summary>
        private ContactRDTO contactData;

        public override int EntityType { get { return (int)DalleRel.Model._Base.enDomaiModels.Contact; } }

        /// <summary>
        /// Null until the record has been stored. The setters check this to decide whether a
        /// history entry is written.
        /// </summary>
        public long? PkId { get { if (contactData.PkId == null) return null; return (long)contactData.PkId; } }

        #region Setting props

        /// <summary>
        /// This pattern is shared by all six setters. An unchanged value (string equality, so null
        /// equals null) does nothing. A changed value first sets the trace, then logs old and new
        /// values under the field name with the given process, then assigns the value.
        /// </summary>
        private void SetPhone(string newPhone, ITraceable trace, string process = default(string))
        {
            if (contactData.Phone != newPhone)
            {
                SetTrace(trace);
                // A record without a key is not yet stored, so it gets no history entry here.
                if (PkId != null)
                    AddHistory("Phone", contactData.Phone, newPhone, process);
                contactData.Phone = newPhone;
            }
        }
        private void SetEmail(string newEmail, ITraceable trace, string process = default(string))
        {
            if (contactData.Email != newEmail)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Email", contactData.Email, newEmail, process);
                contactData.Email = newEmail;
            }
        }
        private void SetMobile(string newMobile, ITraceable trace, string process = default(string))
        {
            if (contactData.Mobile != newMobile)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Mobile", contactData.Mobile, newMobile, process);
                contactData.Mobile = newMobile;
            }
        }
        private void SetFax(string newFax, ITraceable trace, string process = default(string))
        {
            if (contactData.Fax != newFax)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Fax", contactData.Fax, newFax, process);
                contactData.Fax = newFax;
            }
        }
        private void SetAccount(string newAccount, ITraceable trace, string process = default(string))
        {
            if (contactData.Account != newAccount)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Account", contactData.Account, newAccount, process);
                contactData.Account = newAccount;
            }
        }
        private void SetContact(string newContact, ITraceable trace, string process = default(string))
        {
            if (contactData.Contact != newContact)
            {
                SetTrace(trace);
                if (PkId != null)
                    AddHistory("Contact", contactData.Contact, newContact, process);
                contactData.Contact = newContact;
            }
        }

        #endregion

        /// <summary>
        /// Pushes the same trace into both the record and the base model, so both carry the same
        /// origin.
        /// </summary>
        protected sealed override void SetTrace(ITraceable datesOrigine)
        {
            contactData.SetTrace(datesOrigine);
            base.SetTrace(datesOrigine);
        }

        public Response Update(ContactDTO updateRequest, IUserContextDM userContext, string process = null)
        {
            // Any other user gets a Bad response and no field is touched.
            if (!userContext.IsBackOfficeUser) return Response.Bad("Action is not authorized!");

            // A null process becomes "Update", and that name is passed to each history entry
            // written below.
            if (process == default(string))
                process = "Update";

            ITraceable identity = new Trace(userContext.ResolveIdentity());

            // Values are assigned before validation. A failing Update therefore still leaves the
            // new values in memory, but SaveChanges validates again before storing.
            SetPhone(updateRequest.Phone, identity, process);
            SetEmail(updateRequest.Email, identity, process);
            SetMobile(updateRequest.Mobile, identity, process);
            SetFax(updateRequest.Fax, identity, process);
            SetAccount(updateRequest.Account, identity, process);
            SetContact(updateRequest.Contact, identity, process);

            // Example: updateRequest.Account of "  " is assigned, ValidateState adds "Account is
            // required!", and that error response is returned instead of Response.Good.
            var validateResponse = ValidateState();
            if (validateResponse.NotOK)
                return validateResponse;

            return Response.Good;
        }

        public Response SaveChanges()
        {
            // Prevents a blank Account from reaching the repository, including for records made by
            // the field constructor, which do no validation.
            var validateResponse = ValidateState();
            if (validateResponse.NotOK)
                return validateResponse;

            var repo = _uow.CreateDomainRepository<IContactRepository>();
            // Insert path: AddAndSave returns the new key, which is copied to the record and the
            // base so later saves take the update path. The update path narrows the long key with
            // Convert.ToInt32, which throws OverflowException above int.MaxValue.
            if (PkId == null)
                base.PkId = contactData.PkId = repo.AddAndSave(contactData);
            else
                repo.Update(Convert.ToInt32(PkId.Value), contactData);

            base.SaveChanges();
            return Response.Good;
        }

        /// <summary>
        /// Starts from an all-good response and adds an error only when Account is null, empty or
        /// whitespace, such as "", "   " or null.
        /// </summary>
        private Response ValidateState()
        {
            var response = new Response().AllGood();


            if (string.IsNullOrWhiteSpace(contactData.Account))
                response.AddError("Account is required!");

            return response;
        }

        /// <summary>
        /// Loads the stored record and copies its key to the base, so setters write history and
        /// SaveChanges updates.
        /// </summary>
        public ContactDM(int pkId, IUnitOfWork uow)
        {
            _uow = uow;
            var repo = uow.CreateDomainRepository<IContactRepository>();
            contactData = repo.Get(pkId);
            base.PkId = contactData.PkId;
        }

        /// <summary>
        /// Builds an unsaved record, so PkId stays null and the first SaveChanges inserts. The
        /// trace goes to the record only, because contactData.SetTrace is called directly rather
        /// than the overridden SetTrace.
        /// </summary>
        public ContactDM(IUnitOfWork uow, IUserContextDM userContext, string contact, string account, string phone, string mobile, string email, string fax)
        {
            _uow = uow;

            ITraceable identity = new Trace(userContext.ResolveIdentity());
            contactData = new ContactRDTO 
            {
                Contact = contact,
                Account = account,
                Phone = phone,
                Mobile = mobile, 
                Email = email, 
                Fax = fax
            };
            contactData.SetTrace(identity);
        }
    }

    /// <summary>
    /// Plain data holder pairing contact details with a list of consignee models. It has no
    /// behaviour of its own.
    /// </summary>
    public class ContactFullDetailsDomainModel
    {
        public List<DalleRel.Model.Consignee.ConsigneeDM> AssociatedConsignees { get; set; }
        public int UniqueId { get; set; }
        public string Contact { get; set; }
        public string Email { get; set; }
    }
}
