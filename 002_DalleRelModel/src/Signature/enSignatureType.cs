namespace DalleRel.Model.Signature
{
    /// <summary>
    /// Signature Types
    /// </summary>
    public enum enSignatureType
    {
        /// <summary>
        /// Values start at 1, so a default zero names no signature type.
        /// </summary>
        Pickup = 1,

        Deliver = 2,

        Other = 3
    }
}
