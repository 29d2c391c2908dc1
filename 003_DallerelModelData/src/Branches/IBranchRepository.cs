/*
 * Declares one parameterless call that returns a list of BranchRDTO.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Branches
{
    public interface IBranchRepository
    {
        List<BranchRDTO> GetAll();
    }
}
