/*
 * Declares consignee lookups by id, name, expression or account, paged filtering through
 * Infrastructure.Exchange types, an update, and an add that returns an int.
 */
using Dallerel.Model.Data.Base;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Consignee
{
    public interface IConsigneeRepository
    {
        ConsigneeRDTO Get(int uid);
        ConsigneeRDTO Find(string name);
        List<ConsigneeRDTO> Find(Expression<Func<ConsigneeRDTO,bool>> search);
        /// <summary>
        /// If the caller omits includeCommonConsignees, true is passed.
        /// </summary>
        List<ConsigneeRDTO> FindByAccountAndName(string account,string name, bool includeCommonConsignees = true);
        ConsigneeRDTO FindCommon(string name);
        Infrastructure.Exchange.FilteredResponseDTO<ConsigneeRDTO> Filter(Infrastructure.Exchange.FilteredRequestDTO request);
        void Update(ConsigneeRDTO c);
        int AddAndCommit(ConsigneeRDTO c);
    }
}
