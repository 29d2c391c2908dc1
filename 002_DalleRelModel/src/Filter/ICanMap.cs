/*
 * One contract maps property names and gives a default sort; the other converts FromT to ToT.
 */
using Infrastructure.Exchange;

namespace DalleRel.Model.Filter
{
    public interface ICanMap
    {
        bool HaveDefaultSortMapped { get; }
        SortDTO DefaultSortMapping { get; }
        string TryToMap(string propertyName);
    }

    public interface ISupportMapper<ToT, FromT>
    {
        ToT Mapper(FromT orriginal);
    }
}
