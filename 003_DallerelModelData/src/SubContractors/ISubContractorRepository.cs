/*
 * Repository contract with one method returning subcontractors as a List.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.SubContractors
{
    public interface ISubContractorRepository
    {
        List<SubContractorRDTO> GetAll();
    }
}
