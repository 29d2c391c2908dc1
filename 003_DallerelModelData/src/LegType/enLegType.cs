/*
 * Lists leg kinds numbered 0 to 10 and 12. No member has the number 11, so casting 11 gives an
 * unnamed value.
 */
namespace Dallerel.Model.Data.LegType
{
    public enum enLegType
    {
        PUDL = 0,
        PU = 1,
        DL=2,
        LH=3,        
        OT = 4,
        MTC = 5,
        ST = 6,
        Transport = 7,
        TransportCompleted = 8,
        TransportBRCopy = 9,
        StoreBRCopy = 10,
        ParkedAtStore = 12
    }
}
