namespace DalleRel.Model.User
{
    /// <summary>
    /// Authinticating user types
    /// </summary>
    public enum enUserType
    {
        /// <summary>
        /// BackOffice is zero, so an unset type reads as a back office user.
        /// </summary>
        BackOffice = 0,

        Remote = 1,

        Customer = 2
    }
}
