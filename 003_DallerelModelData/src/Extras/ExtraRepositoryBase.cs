using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Extras
{
    /// <summary>
    /// Leaves every IExtraRepository member abstract, for subclasses to supply.
    /// </summary>
    public abstract class ExtraRepositoryBase : IExtraRepository
    {
        public abstract long Add(ExtraRDTO extraRDTO);
        public abstract List<ExtraRDTO> FindAllTempFunction(Expression<Func<ExtraRDTO, bool>> condition);
        public abstract void Remove(long id);
    }
}
