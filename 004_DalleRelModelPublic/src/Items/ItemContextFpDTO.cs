/*
 * Holds optional pallet counts by three kinds plus a charge type string.
 */
namespace Dallerel.Model.Public.Items
{
    public class ItemContextFpDTO
    {
        public int? Pallets { get; set; }
        public int? Chep { get; set; }
        public int? Loscam { get; set; }
        public string ChargeType { get; set; }
    }
}
