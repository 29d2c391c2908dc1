/*
 * Pairs a sequence of items with a Total that is set separately from the count of Data.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data._Base
{
    public class PagedResponce<T>
    {
        public IEnumerable<T> Data { get; set; }
        public int Total { get; set; }
    }
}
