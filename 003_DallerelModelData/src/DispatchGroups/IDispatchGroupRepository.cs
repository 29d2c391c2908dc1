/*
 * Declares one parameterless call that lists DispatchGroupRDTO entries.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.DispatchGroups
{
    public interface IDispatchGroupRepository
    {
        List<DispatchGroupRDTO> GetAll();
    }
}
