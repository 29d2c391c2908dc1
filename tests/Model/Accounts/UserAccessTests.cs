/*
 * Covers the customer account hierarchy, per-user data access rules, how a user ticket resolves
 * identity, account, app and API URL, switching into a sub-app, per-account security filtering and
 * token expiry. The constructor points the customer repository mock at a static list of four
 * accounts: ACME, its children ACME-N and ACME-S (a store), and OTHER. GetByAccount and FindAll
 * answer from that list. Tickets come from the User helper, imported statically from
 * FleetContactConsigneeTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Dallerel.Model.Data;
using Dallerel.Model.Data.Customer;
using Dallerel.Model.Data.Security;
using Dallerel.Model.Public.Goods;
using Dallerel.Model.Public.JobTypes;
using DalleRel.Model.Lookup;
using DalleRel.Model.Security;
using DalleRel.Model.Tokens;
using DalleRel.Model.User;
using Infrastructure.AppSettings;
using Moq;
using Xunit;
using static Tests.Model.Accounts.FleetContactConsigneeTests;

namespace Tests.Model.Accounts
{
    public class UserAccessTests
    {
        private readonly InMemoryUnitOfWork _uow = new InMemoryUnitOfWork();

        /// <summary>
        /// The list is static and shared by every test, so the tests only read it.
        /// </summary>
        private static readonly List<CustomerRDTO> Customers = new List<CustomerRDTO>
        {
            new CustomerRDTO { Account = "ACME", Name = "Acme", Prefix = "AC" },
            new CustomerRDTO { Account = "ACME-N", ParentAccount = "ACME" },
            new CustomerRDTO { Account = "ACME-S", ParentAccount = "ACME", IsStore = true },
            new CustomerRDTO { Account = "OTHER" }
        };

        /// <summary>
        /// Compiles the expression the model builds and runs it over the list, so the filter is
        /// checked in memory. It is also handed directly to the model wherever the model takes a
        /// finder.
        /// </summary>
        private static List<CustomerRDTO> Find(Expression<Func<CustomerRDTO, bool>> condition) => Customers.Where(condition.Compile()).ToList();

        public UserAccessTests()
        {
            // Single makes a lookup of an account missing from the list throw.
            _uow.Repo<ICustomerRepository>().Setup(r => r.GetByAccount(It.IsAny<string>())).Returns<string>(a => Customers.Single(c => c.Account == a));
            _uow.Repo<ICustomerRepository>().Setup(r => r.FindAll(It.IsAny<Expression<Func<CustomerRDTO, bool>>>())).Returns<Expression<Func<CustomerRDTO, bool>>>(Find);
        }

        [Fact]
        public void CustomerAccountListsItsChildrenAndStoresAndNumbersOrders()
        {
            var account = new CustomerAccountDM("ACME", _uow);
            var mobileUser = new UserTicketDomainModel(enApp.MobilePlus, enDomain.NPT, enDBAccount.DalleRel);

            // Children are the accounts whose ParentAccount is ACME.
            Assert.Equal(new[] { "ACME-N", "ACME-S" }, account.GetChildAccounts(_uow).Select(c => c.Account));
            // For a MobilePlus user only the children marked IsStore are returned.
            Assert.Equal(new[] { "ACME-S" }, account.GetStoreAccounts(mobileUser, Find).Select(c => c.Account));
            // The account Prefix goes in front of the order number: "AC" + "0042" gives "AC0042".
            Assert.Equal("AC0042", account.ResolveOrderNo("0042").ToString());
            Assert.Equal("Acme", account.ToDTO().Name);
        }

        [Fact]
        public void StoreAccountsAreForTheMobileAppAndAUserAccountMustExist()
        {
            var account = new CustomerAccountDM("ACME", _uow);
            var portalUser = new UserTicketDomainModel(enApp.WebPortal, enDomain.NPT, enDBAccount.DalleRel);

            // A WebPortal user gets no store accounts.
            Assert.Empty(account.GetStoreAccounts(portalUser, Find));
            Assert.Equal("ACME", new CustomerAccountDM(User(enUserType.Customer, "ACME"), c => Find(c).SingleOrDefault()).Account);
            // "NONE" is not in the list, so the finder returns null and construction throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new CustomerAccountDM(User(enUserType.Customer, "NONE"), c => Find(c).SingleOrDefault()));
        }

        [Fact]
        public void AccessRulesLimitRowsByWhoIsAsking()
        {
            var rows = new[] { "ACME", "ACME-N", "OTHER" }.Select(a => new ContactRDTO { Account = a }).ToList();
            // Each ticket builds its own rule over the Account property; the rule is compiled and
            // applied to the three rows.
            Func<UserTicketDomainModel, IEnumerable<string>> visible = user =>
                rows.Where(user.GenerateIdentityDataAcessRules<ContactRDTO>(c => c.Account, _uow).Compile()).Select(c => c.Account);

            // A customer sees its own account and its child, but not OTHER.
            Assert.Equal(new[] { "ACME", "ACME-N" }, visible(User(enUserType.Customer, "ACME")));
            // An impersonating back-office user sees only the account it impersonates.
            Assert.Equal(new[] { "OTHER" }, visible(User(enUserType.BackOffice, impersonating: "OTHER")));
            Assert.Equal(3, visible(User(enUserType.BackOffice)).Count());
            // Back-office users who are not impersonating, and Remote users, see every row.
            Assert.Equal(3, visible(User(enUserType.Remote)).Count());
        }

        [Fact]
        public void TicketResolvesIdentityAccountAndApp()
        {
            // The user type is given in lowercase here, not as the enum name.
            var driver = new UserTicketDomainModel(enApp.MobilePlus, enDomain.NPT, enDBAccount.DalleRel) { UserType = "remote" };
            driver.Authenticate("Na", "Driver", driver: "D12");
            var customer = User(enUserType.Customer, "ACME");
            var host = User(enUserType.BackOffice, impersonating: "OTHER");

            // A driver's identity joins the first Authenticate argument and the driver with an
            // underscore, "Na" + "_" + "D12", and the driver has no account.
            Assert.Equal(new[] { "Na_D12", null, "MobilePlus" }, new[] { driver.ResolveIdentity(), driver.ResolveAccount(), driver.ResolveApp().ToString() });
            Assert.Equal(new[] { "ACME", "ACME" }, new[] { customer.ResolveIdentity(), customer.ResolveAccount() });
            // Impersonation replaces both the identity and the account.
            Assert.Equal(new[] { "OTHER", "OTHER" }, new[] { host.ResolveIdentity(), host.ResolveAccount() });
        }

        [Fact]
        public void OneTicketFollowsItsValidatedSubApp()
        {
            // WebApiUrl is what ResolveApiUrl returns while no sub-app is set.
            var one = new UserTicketDomainModel(enApp.One, enDomain.NPT, enDBAccount.DalleRel) { WebApiUrl = "https://core" };
            one.Authenticate("Na", "Driver", identity: "one-user");
            var link = new OneLinkToSubDomainDM(1, enApp.JobPlus_Med, "https://med", origineId: 4);

            // An unvalidated link changes nothing about identity, and ResolveApiUrl throws until
            // the link is validated.
            one.OneSetSubDomain(link);
            Assert.Equal("one-user", one.ResolveIdentity());
            Assert.Throws<InvalidOperationException>(() => one.ResolveApiUrl());

            // Validate builds the identity from the link with the given function: "med-" + 4 gives
            // "med-4".
            link.Validate(l => "med-" + l.OrigineId);
            one.OneSetSubDomain(link);
            Assert.Equal(new object[] { "med-4", enApp.JobPlus_Med, "https://med", 4 }, new object[] { one.ResolveIdentity(), one.ResolveApp(), one.ResolveApiUrl(), one.UserOriginId });

            // Resetting returns the ticket to the One app and its own API URL.
            one.OneResetSubDomain();
            Assert.Equal(new object[] { enApp.One, "https://core" }, new object[] { one.ResolveApp(), one.ResolveApiUrl() });
            // A whitespace name is refused when the link is constructed.
            Assert.Throws<InvalidOperationException>(() => new OneLinkToSubDomainDM(2, enApp.JobPlus_Med, "https://med", name: " "));
        }

        [Fact]
        public void SecurityStateKeepsOnlyTheAccountsGoodsAndJobTypes()
        {
            // Job type 7 appears twice in the security data.
            _uow.Repo<ISecurityRepository>().Setup(r => r.FindByAccount("ACME")).Returns(new SecurityStateRDTO
            {
                Account = "ACME",
                JobTypes = new[] { 7, 7, 9 }.Select(i => new SecurityRecordRDTO { Id = i }).ToList(),
                Goods = new List<SecurityRecordRDTO> { new SecurityRecordRDTO { Id = 2 } }
            });

            var security = new SecurityStateDM("ACME", _uow);

            Assert.Equal(new[] { true, false }, new[] { security.IsJobTypeAllowed(9), security.IsJobTypeAllowed(8) });
            // Only goods whose ids are in the account's Goods list are kept.
            Assert.Equal(new[] { 2L }, security.ToSecuredList(new[] { 1L, 2L }.Select(i => new GoodDTO { Id = i }).ToList()).Select(g => g.Id));
            // Input order is kept and 8 is dropped; the duplicate 7 in the security data does not
            // duplicate 7 in the output.
            Assert.Equal(new[] { 9L, 7L }, security.ToSecuredListOfJobTypes(new[] { 9L, 8L, 7L }.Select(i => new JobTypeDTO { Id = i }).ToList()).Select(j => j.Id));
            // An account with no security row throws, and the message names the account.
            Assert.Equal("No security model has been configured against the account [NONE].", Assert.Throws<InvalidOperationException>(() => new SecurityStateDM("NONE", _uow)).Message);
        }

        [Fact]
        public void TokenIsValidUntilItExpiresAndCarriesOnlyATicket()
        {
            // Expiry is compared with UtcNow, so a time five minutes ahead is valid and one a
            // second in the past has expired.
            var token = new Token(1, 2, "https://api", enTokenType.UserTicket, DateTime.UtcNow.AddMinutes(5));
            token.SetData(User(enUserType.BackOffice));
            var expired = new Token(1, 2, "https://api", enTokenType.UserTicket, DateTime.UtcNow.AddSeconds(-1));

            // A valid token carries an empty message and passes its API URL through.
            Assert.Equal(new object[] { true, "", "https://api" }, new object[] { token.ToResponseDTO().IsValid, token.ToResponseDTO().Message, token.ToResponseDTO().ApiUrl });
            Assert.IsType<UserTicketDomainModel>(token.ToResponseDTO().Data);
            Assert.Equal(new object[] { false, "Token has expired!" }, new object[] { expired.IsValid, expired.ToResponseDTO().Message });
            // SetData accepts a UserTicketDomainModel; a string makes it throw
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => token.SetData("ticket"));
        }
    }
}
