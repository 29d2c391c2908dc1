/*
 * Declares adding an ExtraRDTO with a long result, listing by expression, and removal by a long
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Extras
{
    public interface IExtraRepository
    {
        long Add(ExtraRDTO extraRDTO);
        List<ExtraRDTO> FindAllTempFunction(Expression<Func<ExtraRDTO, bool>> condition);
        void Remove(long id);
    }
}
