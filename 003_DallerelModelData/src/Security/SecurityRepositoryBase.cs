using System;
using System.Linq;

namespace Dallerel.Model.Data.Security
{
    public class SecurityRepositoryBase : ISecurityRepository
    {
        protected virtual IQueryable<SecurityStateRDTO> _baseQ { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Returns the account's row, or null when it has none; more than one row for the account
        /// throws.
        /// </summary>
        public SecurityStateRDTO FindByAccount(string account)
        {
            return _baseQ.SingleOrDefault(s => s.Account == account);
        }
    }
}
