/*
 * Pairs a charge unit's numeric key with its display code.
 */
namespace Dallerel.Model.Public.ChargeUnits
{
    public class ChargeUnitDTO
    {
        public int PkId { get; set; }
        public string Code { get; set; }        // Display Name
    }
}
