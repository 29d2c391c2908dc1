namespace DalleRel.Model.TrackAndTrace
{
    /// <summary>
    /// Source lines for tracking and tracing
    /// </summary>
    public enum enTrackAndTraceStage
    {
        /// <summary>
        /// Stage one
        /// </summary>
        StageOne = 0,

        /// <summary>
        /// Stage two
        /// </summary>
        StageTwo = 1,

        /// <summary>
        /// Stage three
        /// </summary>
        StageThree = 2,

        /// <summary>
        /// Stage four
        /// </summary>
        StageFour = 3
    }
}
