/*
 * Lets background code send a typed message to a handler that runs on the thread whose
 * SynchronizationContext was passed in. Post queues the call and returns at once. With a null
 * context it throws instead of calling the handler directly.
 */
using System;

namespace SpoolerPlus
{
    using System.Threading;

    public class CrossThreadMessagePoster
    {        public delegate void CrossThreadMessageHandler(CrossThreadMessageType type, string msg);

        CrossThreadMessageHandler _handler;
        SynchronizationContext _syncCtxt;

        public CrossThreadMessagePoster(SynchronizationContext syncContext, CrossThreadMessageHandler handler)
        {
            this._syncCtxt = syncContext;   
            this._handler = handler;
        }
        public void Post(CrossThreadMessageType type, string msg)
        {
            if (_syncCtxt != null)
            {
                _syncCtxt.Post(o => { _handler(type, msg); }, null);
            }
            else
            {
                throw new InvalidOperationException("Unexpectedly null Synchronization Context");
            }
        }

    }
}
