namespace Dallerel.Model.Public.Status
{
    /// <summary>
    /// Its only member is value 0, so every default value of this type equals DISPATCHED_PENDING.
    /// </summary>
    public enum enPublicStatusType
    {
        /// <summary>
        /// ePODs
        /// </summary>
        DISPATCHED_PENDING = 0, // note, this is NOT public
    }
}
