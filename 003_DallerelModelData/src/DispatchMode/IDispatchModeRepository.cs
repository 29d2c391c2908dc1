/*
 * Declares a parameterless listing of dispatch modes and a lookup by name.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.DispatchMode
{
    public interface IDispatchModeRepository
    {
        List<DispatchModeRDTO> GetAll();
        DispatchModeRDTO FindByName(string name);
    }
}
