/*
 * Exposes the portal user's type, name, app and identity. Of its properties, only the impersonated
 * account is settable.
 */
using Infrastructure.AppSettings;

namespace DalleRel.Model.User
{
    public
        interface IPortalUserContext
    {
        string UserType { get; }

        string UserName { get; }

        string AccountImpersonating { get; set; }

        enApp ResolveApp();

        bool IsImpersonating{ get; }

        string ResolveIdentity();
    }
}
