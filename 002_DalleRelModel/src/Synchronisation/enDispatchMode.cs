/*
 * Dispatch modes are numbered from 1, so the default value 0 matches no member.
 */
namespace DalleRel.Model.Synchronisation
{
    public enum enDispatchMode
    {
        MDT1 = 1,
        PPC = 2,
        NAVMAN = 3,
        MINORPLANET = 4,
        SPMOBILE = 5
    }    
}
