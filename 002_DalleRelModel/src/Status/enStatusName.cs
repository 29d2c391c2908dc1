namespace DalleRel.Model.Status
{
    /// <summary>
    /// Status name
    /// </summary>
    public enum enStatusName
    {
        /// <summary>
        /// 0
        /// </summary>
        Default = 0,

        /// <summary>
        /// 1
        /// </summary>
        Cancelled = 1,

        /// <summary>
        /// 2
        /// </summary>
        Dispatched = 2,

        /// <summary>
        /// 3
        /// </summary>
        Done = 3,

        /// <summary>
        /// 4
        /// </summary>
        InsScanned = 4,

        /// <summary>
        /// 5
        /// </summary>
        New = 5,

        /// <summary>
        /// 6
        /// </summary>
        Posted = 6,

        /// <summary>
        /// 7
        /// </summary>
        Received = 7,

        /// <summary>
        /// 8
        /// </summary>
        Started = 8
    }
}
