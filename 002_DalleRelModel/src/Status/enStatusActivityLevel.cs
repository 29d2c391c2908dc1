namespace DalleRel.Model.Status
{
    /// <summary>
    /// Status activity levels
    /// </summary>
    public enum enStatusActivityLevel
    {
        /// <summary>
        /// Dispatched is zero, so an unset level reads as Dispatched.
        /// </summary>
        Dispatched = 0,

        ItemActive = 1,

        NotDone = 2,

        Done = 3,

        Rejected = 4
    }
}
