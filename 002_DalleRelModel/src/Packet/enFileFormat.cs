namespace DalleRel.Model.Packet
{
    /// <summary>
    /// Packet file formats
    /// </summary>
    public enum enFileFormat
    {
        /// <summary>
        /// 1
        /// </summary>
        txt = 1,

        /// <summary>
        /// 2
        /// </summary>
        jpegBase64 = 2
    }
}
