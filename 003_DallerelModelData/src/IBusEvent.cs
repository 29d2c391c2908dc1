namespace Dallerel.Model.Data
{
    /// <summary>
    /// Marks a domain event that an IEventBus can dispatch.
    /// </summary>
    public interface IBusEvent
    {
    }
}
