/*
 * Declares customer storage: a save that returns a long, a fetch by key or by account, a listing,
 * single and multiple search by expression, and paged filtering through Infrastructure.Exchange
 * types.
 */
using Infrastructure.Exchange;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Security;

namespace Dallerel.Model.Data.Customer
{
    public interface ICustomerRepository
    {
        long SaveAndCommit(CustomerRDTO customerDetails);
        CustomerRDTO Get(long pkId);
        CustomerRDTO GetByAccount(string account);
        List<CustomerRDTO> GetAll();
        CustomerRDTO Find(Expression<Func<CustomerRDTO, bool>> condition);
        List<CustomerRDTO> FindAll(Expression<Func<CustomerRDTO, bool>> condition);
        FilteredResponseDTO<CustomerRDTO> Filter(FilteredRequestDTO request);
    }
}
