/*
 * Two account name constants; the System value begins with a hyphen.
 */
using Infrastructure.Helpers;
using DalleRel.Model.API.Responses;
using DalleRel.Model.User;

namespace DalleRel.Model.Customer
{
    public static class SystemAccounts
    {
        public const string CommonAccount = "CommonAccount";
        public const string System = "-System";
    }
}
