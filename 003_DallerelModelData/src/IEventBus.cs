/*
 * Declares dispatching an event of any class type that implements IBusEvent.
 */
using Infrastructure.Traceability;

namespace Dallerel.Model.Data
{
    public interface IEventBus
    {
        void DispatchEvent<T>(T _event) where T : class, IBusEvent;
    }
}
