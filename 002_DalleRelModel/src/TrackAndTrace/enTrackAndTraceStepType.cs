namespace DalleRel.Model.TrackAndTrace
{
    /// <summary>
    /// Source lines for tracking and tracing
    /// </summary>
    public enum enTrackAndTraceStepType
    {
        /// <summary>
        /// For generating planned legs
        /// </summary>
        LegBased = 0,

        /// <summary>
        /// For displaying 4staged info
        /// </summary>
        FourStaged = 1
    }
}
