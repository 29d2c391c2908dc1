using System;
using System.Linq;

namespace Dallerel.Model.Data.Security
{
    public class SecurityRepositoryBase : ISecurityRepository
    {
        protected virtual IQueryable<SecurityStateRDTO> _baseQ { get { throw new NotImplementedException(); } }

        /// <summary>
        /// The account argument is not used, and Single() throws unless _baseQ yields exactly one
        /// row.
        /// </summary>
        public SecurityStateRDTO FindByAccount(string account)
        {
            return _baseQ.Single();
        }
    }
}
