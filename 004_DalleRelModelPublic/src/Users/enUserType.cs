namespace Dallerel.Model.Public.Users
{
    /// <summary>
    /// User type
    /// </summary>
    public enum enUserType
    {
        /// <summary>
        /// Stored as the single letters 'O' and 'R', so the mapping has to change along with any
        /// new member.
        /// </summary>
        BackOffice = 0,     // mapped 'O'
        Remote              // mapped 'R'
    }
}
