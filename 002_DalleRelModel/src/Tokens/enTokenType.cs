namespace DalleRel.Model.Tokens
{
    /// <summary>
    /// Db Token types
    /// </summary>
    public enum enTokenType
    {
        /// <summary>
        /// 1 tiket 
        /// </summary>
        UserTicket = 1
    }
}
