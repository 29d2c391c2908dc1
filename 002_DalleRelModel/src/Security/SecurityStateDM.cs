/*
 * Builds, for one account, the lists of job type IDs and good IDs that account may use, and
 * filters incoming job types and goods against those lists. The constructor loads the data through
 * the unit of work's security repository and throws when none exists. It then fills the lists,
 * which every other method reads.
 */
using Dallerel.Model.Data;
using Dallerel.Model.Data.Security;
using Dallerel.Model.Public.Goods;
using Dallerel.Model.Public.JobTypes;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Security
{
    public class SecurityStateDM
    {
        private string Account { get; set; }
        List<long> _Goods { get; set; }
        List<long> _JobTypeIDs { get; set; }

        public bool IsJobTypeAllowed(long jobTypeId)
        {
            return _JobTypeIDs.Contains(jobTypeId);
        }

        /// <summary>
        /// Keeps the input goods whose Id is in the resolved list, in input order; duplicates in
        /// the input are kept.
        /// </summary>
        public List<GoodDTO> ToSecuredList(List<GoodDTO> GoodsToBeSecured)
        {
            return GoodsToBeSecured.Where(g => _Goods.Any(lg => g.Id == lg)).ToList();
        }

        public List<JobTypeDTO> ToSecuredListOfJobTypes(List<JobTypeDTO> JobTypesToBeSecured)
        {
            return JobTypesToBeSecured.Where(jt => _JobTypeIDs.Any(securedJT => jt.Id == securedJT)).ToList();
        }

        /// <summary>
        /// Resolves the data into a model for faster and more performanced queries at appliaction runtime.
        /// </summary>
        private void ResolveSecurityData(SecurityStateRDTO data)
        {
            Account = data.Account;
            // Sorting by Exl descending, then grouping by Id and taking the keys, keeps each ID
            // once, so an ID listed three times appears a single time.
            _JobTypeIDs = data.JobTypes.OrderByDescending(jt => jt.Exl).GroupBy(jt => jt.Id).Select(group => group.Key).ToList();
            _Goods = data.Goods.OrderByDescending(jt => jt.Exl).GroupBy(jt => jt.Id).Select(group => group.Key).ToList();
        }

        /// <summary>
        /// Builds the security state model
        /// </summary>
        /// <param name="account">The account to look for</param>
        /// <param name="uow">The principal unit of work</param>
        public SecurityStateDM(string account, IUnitOfWork uow)
        {
            SecurityStateRDTO data = uow.CreateDomainRepository<ISecurityRepository>().FindByAccount(account);

            if (data == null) throw new System.InvalidOperationException(string.Format("No security model has been configured against the account [{0}].", account));

            ResolveSecurityData(data);
        }
    }
}
