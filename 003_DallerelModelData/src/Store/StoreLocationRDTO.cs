/*
 * A coded location inside a store, linked to its store by the StoreCode string rather than by an
 * id.
 */
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.Store
{
    public class StoreLocationRDTO : TraceableRDTO
    {
        public long PkId { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }

        public string StoreCode { get; set; }
    }
}
