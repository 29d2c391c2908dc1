/*
 * Declares one parameterless call that returns a list of LegTypeRDTO.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.LegType
{
    public interface ILegTypeRepository
    {
        List<LegTypeRDTO> GetAllActive();
    }
}
