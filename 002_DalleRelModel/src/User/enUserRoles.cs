namespace DalleRel.Model.User
{
    /// <summary>
    /// System's defined role names
    /// </summary>
    public enum enUserRoles
    {
        /// <summary>
        /// Driver is zero, so an unset role reads as Driver.
        /// </summary>
        Driver = 0,

        Store = 1,

        Wharf = 2
    }
}
