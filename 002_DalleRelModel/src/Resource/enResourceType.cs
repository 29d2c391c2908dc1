namespace DalleRel.Model.Resource
{
    /// <summary>
    /// Resource type
    /// </summary>
    public enum enResourceType
    {
        /// <summary>
        /// Fleet branch
        /// </summary>
        Fleet = 0
    }
}
