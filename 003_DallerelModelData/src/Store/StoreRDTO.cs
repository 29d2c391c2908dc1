/*
 * Consignee that also carries a StoreCode; the second constructor hands an existing consignee to
 * the base constructor, leaving StoreCode null.
 */
using Dallerel.Model.Data.Consignee;

namespace Dallerel.Model.Data.Store
{
    public class StoreRDTO : ConsigneeRDTO
    {
        public string StoreCode { get; set; }

        public StoreRDTO()
        {
            
        }

        public StoreRDTO(ConsigneeRDTO parentConsignee)
            :base(parentConsignee)
        {

        }
    }
}
