/*
 * Exercises the fleet, contact and consignee domain models against an InMemoryUnitOfWork whose
 * repositories are Moq mocks reached through Repo<T>(). Each test first sets up the repository
 * calls a model will make, then captures or verifies what the model writes. The User helper builds
 * an authenticated ticket, which the models read for permission checks and for the LastUpdatedBy
 * stamp. Models are built from an incoming DTO, a stored id or a repository row, and they reach
 * the repository's write methods only when SaveChanges runs.
 */
using System;
using System.Linq;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Consignee;
using Dallerel.Model.Data.Contact;
using Dallerel.Model.Data.DispatchMode;
using Dallerel.Model.Data.Resource;
using Dallerel.Model.Data.Store;
using Dallerel.Model.Public.Contact;
using Dallerel.Model.Public.Resources;
using DalleRel.Model.Consignee;
using DalleRel.Model.Contact;
using DalleRel.Model.Fleet;
using DalleRel.Model.User;
using Moq;
using Xunit;

namespace Tests.Model.Accounts
{
    public class FleetContactConsigneeTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every Fact, so each test gets its own unit of
        /// work and no mock setup carries over to another test.
        /// </summary>
        private readonly InMemoryUnitOfWork _uow = new InMemoryUnitOfWork();

        /// <summary>
        /// The first Authenticate argument is the value the models stamp as the updater, so the
        /// tests below expect "OPS" back as LastUpdatedBy. The impersonated account stays null
        /// unless it is passed in.
        /// </summary>
        internal static UserTicketDomainModel User(enUserType type, string fleet = "OPS", string impersonating = null)
        {
            var user = new UserTicketDomainModel { UserType = type.ToString(), AccountImpersonating = impersonating };
            user.Authenticate(fleet, "Driver");
            return user;
        }

        [Fact]
        public void FleetIsCreatedWithAUniqueNumberAndSaved()
        {
            // The saved row must carry this mode's PkId, 3, as its DispatchModeId, which the test
            // checks below.
            _uow.Repo<IDispatchModeRepository>().Setup(r => r.FindByName("Std")).Returns(new DispatchModeRDTO { Name = "Std", PkId = 3 });
            FleetRDTO saved = null;
            // The callback keeps the row handed to Save, so its fields can be compared after
            // SaveChanges.
            _uow.Repo<IResourceRepository>().Setup(r => r.Save(It.IsAny<FleetRDTO>())).Callback<FleetRDTO>(f => saved = f);

            // The constructor reports validation through the out response instead of throwing, and
            // nothing is written until SaveChanges on the next line.
            var fleet = new FleetDM(new FleetDTO { Number = "F10", Rego = "ABC1", DisptachType = "Std", Basis = "Km", ServiceEveryKM = 15000 }, _uow, User(enUserType.BackOffice), out var response);
            fleet.SaveChanges();

            Assert.True(response.OK);
            // ServiceEveryKM is compared with 15000L, and a boxed int would not equal a boxed
            // long, so the stored field has to be a long.
            Assert.Equal(new object[] { "F10", "ABC1", "Std", "Km", 15000L, "OPS" }, new object[] { saved.Number, saved.Rego, saved.DispatchMode, saved.Basis, saved.ServiceEveryKM, fleet.LastUpdatedBy });
            Assert.Equal(3L, saved.DispatchModeId);
            Assert.NotEqual(Guid.Empty, saved.GUID);
            // ToDTO gives the GUID back as a string and copies DispatchMode back into the DTO's
            // DisptachType.
            Assert.Equal(new[] { saved.GUID.ToString(), "Std" }, new[] { fleet.ToDTO().GUID, fleet.ToDTO().DisptachType });
        }

        [Fact]
        public void FleetTakesItsTypeWhenCreatedAndUpdated()
        {
            FleetRDTO saved = null;
            _uow.Repo<IResourceRepository>().Setup(r => r.Save(It.IsAny<FleetRDTO>())).Callback<FleetRDTO>(f => saved = f);

            var fleet = new FleetDM(new FleetDTO { Number = "F10", FleetType = "Hoist" }, _uow, User(enUserType.BackOffice), out var response);
            fleet.SaveChanges();
            fleet.UpdateData(new FleetDTO { FleetType = "Crane" }, User(enUserType.BackOffice));

            // SaveChanges ran only once, before UpdateData, so the captured row keeps "Hoist"
            // while the model itself now reports "Crane".
            Assert.Equal(new[] { "Hoist", "Crane" }, new[] { saved.FleetType, fleet.ToDTO().FleetType });
        }

        [Fact]
        public void FleetRefusesATakenOrBlankNumberAndStopsAtABadDispatchModeOrBasis()
        {
            // Any row returned for the number counts as taken, even an empty one.
            _uow.Repo<IResourceRepository>().Setup(r => r.FindFleetByNumber("F10")).Returns(new FleetRDTO());
            new FleetDM(new FleetDTO { Number = "F10" }, _uow, User(enUserType.BackOffice), out var taken);
            new FleetDM(new FleetDTO { Number = "" }, _uow, User(enUserType.BackOffice), out var blank);
            Assert.Equal("Fleet number [F10] already reservered in the DataBase!", taken.Message);
            Assert.Equal("Valid fleet number is required!", blank.Message);

            var guid = Guid.NewGuid();
            // Loading by GUID goes through GetFleet, which returns this stored row.
            _uow.Repo<IResourceRepository>().Setup(r => r.GetFleet(guid)).Returns(new FleetRDTO { GUID = guid, Number = "F11", DispatchMode = "Std", Rego = "OLD" });
            _uow.Repo<IDispatchModeRepository>().Setup(r => r.FindByName("Std")).Returns(new DispatchModeRDTO { PkId = 3 });
            var fleet = new FleetDM(guid, _uow);

            // Phone is applied before the dispatch mode is checked. FindByName has no setup for
            // "Nope", so the update stops there: Phone becomes "021" but Rego keeps "OLD".
            var badMode = fleet.UpdateData(new FleetDTO { Phone = "021", DisptachType = "Nope", Rego = "NEW" }, User(enUserType.BackOffice));
            Assert.Equal("Invalid DisaptchMode of [Nope] is specified!", badMode.Message);
            Assert.Equal(new[] { "021", "Std", "OLD" }, new[] { fleet.Phone, fleet.DisaptchMode, fleet.Rego });

            // With a valid mode the basis is checked next. Lowercase "km" is refused here,
            // although "Km" was accepted in the first test, so Basis stays null and Rego is
            // untouched.
            var badBasis = fleet.UpdateData(new FleetDTO { DisptachType = "Std", Basis = "km", Rego = "NEW" }, User(enUserType.BackOffice));
            Assert.False(badBasis.OK);
            Assert.Equal(new[] { null, "OLD" }, new[] { fleet.Basis, fleet.Rego });
        }

        [Fact]
        public void ContactUpdateIsRecordedAgainstTheStoredContact()
        {
            var stored = new ContactRDTO { PkId = 5, Account = "ACME", Contact = "Sam", Phone = "1" };
            _uow.Repo<IContactRepository>().Setup(r => r.Get(5)).Returns(stored);
            // The returned collection fills with one entry for each change written to history.
            var history = _uow.RecordHistory();

            var contact = new ContactDM(5, _uow);
            // Update only validates and changes the model; the repository's Update is called by
            // SaveChanges.
            var response = contact.Update(new ContactDTO { Account = "ACME", Contact = "Sam", Phone = "2" }, User(enUserType.BackOffice));
            contact.SaveChanges();

            Assert.True(response.OK);
            _uow.Repo<IContactRepository>().Verify(r => r.Update(5, It.Is<ContactRDTO>(c => c.Phone == "2" && c.LastUpdatedBy == "OPS")));
            // Phone is the only property that differs from the stored row, so exactly one entry is
            // written: "1 -> 2" by OPS, with "Update" as its metadata.
            Assert.Equal(new[] { "130/5 Phone: 1 -> 2 by OPS Update" }, history.Select(h => $"{h.EntityType}/{h.EntityPkId} {h.PropertyName}: {h.From} -> {h.To} by {h.Identity} {h.Metadata}"));
        }

        [Fact]
        public void ContactIsAddedByBackOfficeOnlyAndNeedsAnAccount()
        {
            // SaveChanges on a new contact goes through AddAndSave and takes the returned 12 as
            // its PkId.
            _uow.Repo<IContactRepository>().Setup(r => r.AddAndSave(It.IsAny<ContactRDTO>())).Returns(12);
            var history = _uow.RecordHistory();

            var contact = new ContactDM(_uow, User(enUserType.BackOffice), "Sam", "ACME", "1", null, "sam@acme", null);
            Assert.True(contact.SaveChanges().OK);
            Assert.Equal(12L, contact.PkId);
            // Adding a contact writes no history; entries appear only when a stored contact is
            // updated.
            Assert.Empty(history);

            // A Customer ticket is refused whatever the DTO holds.
            Assert.Equal("Action is not authorized!", contact.Update(new ContactDTO(), User(enUserType.Customer, "ACME")).Message);
            Assert.Equal("Account is required!", contact.Update(new ContactDTO { Account = " " }, User(enUserType.BackOffice)).Message);
            // After the refused whitespace account, SaveChanges also fails with the same message,
            // and the repository's Update is never reached.
            Assert.Equal("Account is required!", contact.SaveChanges().Message);
            _uow.Repo<IContactRepository>().Verify(r => r.Update(It.IsAny<int>(), It.IsAny<ContactRDTO>()), Times.Never);
        }

        [Fact]
        public void SharedConsigneesAreEditedByBackOfficeOnlyAndConsigneesFindTheirStore()
        {
            // The account "commonconsignees" marks the consignee as shared, and both store lookups
            // below are keyed by its Name.
            _uow.Repo<IConsigneeRepository>().Setup(r => r.Get(8)).Returns(new ConsigneeRDTO { PkId = 8, Account = "commonconsignees", Name = "North", Add = "1 Rd", Suburb = "Sub", City = "Town" });
            _uow.Repo<IStoreRepository>().Setup(r => r.GetStoreCode("North")).Returns("N1");
            _uow.Repo<IStoreRepository>().Setup(r => r.FindCarStoreByName("North")).Returns(new StoreRDTO { StoreCode = "N1" });

            var consignee = new ConsigneeDM(8, _uow);

            // Shared consignees can be edited only by back office, not by a customer.
            Assert.Equal("User is not authorised to edit common consignees!", consignee.IsUserAllowedToUpdate(User(enUserType.Customer, "ACME")).Message);
            Assert.True(consignee.IsUserAllowedToUpdate(User(enUserType.BackOffice)).OK);
            Assert.Equal("N1", consignee.GetStoreCode(_uow));
            // True because FindCarStoreByName returns a store for "North".
            Assert.True(consignee.CheckIfCarStore());
            // This consignee passes validation, while the one in the next test, whose store-code
            // lookup throws, does not.
            Assert.True(consignee.ValidateState().OK);
            var rdto = consignee.ToRDTO();
            Assert.Equal(new object[] { 8, "1 Rd", "Sub", "Town" }, new object[] { rdto.PkId, rdto.Add, rdto.Suburb, rdto.City });
        }

        [Fact]
        public void OwnConsigneesAreOpenToAllAndStoreLookupsFailClearly()
        {
            // Built straight from a row, so no repository Get is involved.
            var own = new ConsigneeDM(new ConsigneeRDTO { PkId = 9, Account = "ACME", Name = "Depot" }, _uow);
            _uow.Repo<IStoreRepository>().Setup(r => r.GetStoreCode("Depot")).Throws(new InvalidOperationException("down"));

            // The consignee belongs to the customer's own account, so the customer may edit it.
            Assert.True(own.IsUserAllowedToUpdate(User(enUserType.Customer, "ACME")).OK);
            // FindCarStoreByName has no setup for "Depot", so no car store is found.
            Assert.False(own.CheckIfCarStore());
            // The repository's exception is wrapped in a plain Exception whose message carries the
            // consignee id. Assert.Throws needs that exact type.
            Assert.Equal("Unable to resolve [StoreCode] for consignee id [9]!", Assert.Throws<Exception>(() => own.GetStoreCode(_uow)).Message);
            Assert.False(own.ValidateState().OK);

            var store = new ConsigneeDM(new StoreRDTO { Account = "ACME", Name = "Depot", StoreCode = "D1" }, _uow);
            Assert.True(store.CheckIfCarStore());
            // Only the row-built consignee queried FindCarStoreByName; the one built from a
            // StoreRDTO reports a car store without that call.
            _uow.Repo<IStoreRepository>().Verify(r => r.FindCarStoreByName(It.IsAny<string>()), Times.Once);
        }
    }
}
