/*
 * Holds a charge unit's integer key and its code string.
 */
namespace Dallerel.Model.Data.ChargeUnits
{
    public class ChargeUnitRDTO
    {
        public int PkId { get; set; }
        public string Code { get; set; }
    }
}
