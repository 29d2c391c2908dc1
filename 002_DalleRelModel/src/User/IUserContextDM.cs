/*
 * Defines a user context that exposes the user's type, role, fleet and back-office status. It also
 * resolves identity, account and app, and fetches a default store through a supplied unit of work.
 */
using System.Collections.Generic;
using Infrastructure.AppSettings;
using DalleRel.Model.Consignee;
using Dallerel.Model.Data;
using Dallerel.Model.Public.Users;

namespace DalleRel.Model.User
{
    public interface IUserContextDM
    {
        string UserType { get; }
        string UserRole { get; }

        bool IsBackOfficeUser { get; }

        string Fleet { get; }

        string ResolveIdentity();
        string ResolveAccount();
        enApp ResolveApp();

        /// <summary>
        /// Fleet and role are required. The identity, driver, extra fleets and fleet pool
        /// memberships default to null when omitted.
        /// </summary>
        void Authenticate(string fleet,
                          string role,
                          string identity = null,
                          string driver = null,
                          List<string> OptionalFleets = null,
                          List<FleetPoolMemebrshipDTO> fleetPoolMeberships = null);
        ConsigneeDM GetDefaultStore(IUnitOfWork uow);
    }
}
