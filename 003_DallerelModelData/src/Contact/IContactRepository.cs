/*
 * Declares contact operations: listing by account, filtering, fetching by id or by account and
 * email, adding with an int result, and updating by id.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Contact
{
    public interface IContactRepository
    {
      List<ContactRDTO> FindAllForAccount(string account);
      Infrastructure.Exchange.FilteredResponseDTO<ContactRDTO> Filter(Infrastructure.Exchange.FilteredRequestDTO request);
      ContactRDTO Get(int id);
      ContactRDTO Find(string account, string email);
      int AddAndSave(ContactRDTO contact);
      void Update(int id, ContactRDTO contact);
    }

}
