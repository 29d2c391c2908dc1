/*
 * Nine status groups; implicit values follow declaration order, New 0 through Other 8, so
 * reordering changes stored numbers.
 */
namespace Dallerel.Model.Data.Status
{
    public enum enMobilityStatusGroup
    {
        New,
        WIP,
        Done,
        Remove,
        Unknown,
        Prepare,
        Start,
        DriverWait,
        Other
    }
}
