namespace DalleRel.Model._Base.DDD
{
    /// <summary>
    /// Marks a domain model that is loaded and saved as a whole, with the records it holds.
    /// </summary>
    public interface IAggregateRoot
    {
    }
}
