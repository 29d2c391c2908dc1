/*
 * Declares listing GoodRDTO entries for a job type name.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Goods
{
    public interface IGoodsRepository
    {
        List<GoodRDTO> FindAllForJobType(string jobTypeName);
    }
}
