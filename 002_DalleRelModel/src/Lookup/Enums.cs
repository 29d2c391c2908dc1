namespace DalleRel.Model.Lookup
{
    public interface IComparableReference<T>
    {
        bool SameAs(T otherObject);
    }

    /// <summary>
    /// For specifing the modus and controls behavior when conducting data request that involves Status domain model
    /// </summary>
    public enum StatusRequestMode
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default,
        WebContractorFiltering,
        WebContractorSelect,
    }

}
