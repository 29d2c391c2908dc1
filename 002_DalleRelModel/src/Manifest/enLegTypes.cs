/*
 * Implicit numbers from zero: PU is 0 and LH is 3.
 */
namespace DalleRel.Model.Manifest
{
    public enum enLegTypes
    {
        PU,
        PUDL,
        DL,
        LH,
    }
}
