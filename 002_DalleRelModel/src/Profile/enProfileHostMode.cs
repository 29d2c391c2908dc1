namespace DalleRel.Model.Profile
{
    /// <summary>
    /// Used to indicate what type of host a portal Profile was configured for..
    /// </summary>
    public enum enProfileHostMode
    {
        /// <summary>
        /// Values count down from Prod at 9 to Dev at 5; zero names no mode.
        /// </summary>
        Prod = 9,

        Test = 8,

        DemoExternalAccess = 7,

        DemoInternalAccess = 6,

        Dev = 5
    }
}
