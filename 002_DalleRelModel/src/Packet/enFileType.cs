namespace DalleRel.Model.Packet
{
    /// <summary>
    /// Packet file types
    /// </summary>
    public enum enFileType
    {
        /// <summary>
        /// 1
        /// </summary>
        Photo = 1,

        /// <summary>
        /// 2
        /// </summary>
        ThirdPartyPODPhoto = 2
    }
}
