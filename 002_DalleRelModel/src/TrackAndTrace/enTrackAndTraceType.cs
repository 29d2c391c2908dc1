namespace DalleRel.Model.TrackAndTrace
{
    /// <summary>
    /// Track and trace models
    /// </summary>
    public enum enTrackAndTraceType
    {
        /// <summary>
        /// No status, used to make window invisible
        /// </summary>
        Abstract = 0,

        /// <summary>
        /// Default template
        /// </summary>
        General = 1,

        /// <summary>
        /// Delivery requests
        /// </summary>
        Vehicle = 2,

        /// <summary>
        /// These two members have no summary, unlike the others.
        /// </summary>
        ContainerImport = 3,

        ContainerExport = 4,

        /// <summary>
        /// Freight job
        /// </summary>
        Freight = 5
    }
}
