namespace DalleRel.Model.Packet
{
    /// <summary>
    /// Parcel types
    /// </summary>
    public enum enPacketDirectionType
    {
        /// <summary>
        /// 1
        /// </summary>
        In = 1,

        /// <summary>
        /// 2
        /// </summary>
        Out = 2
    }
}
