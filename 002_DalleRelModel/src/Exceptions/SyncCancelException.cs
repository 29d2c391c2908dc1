/*
 * Exception used to cancel a synchronisation. It forwards to the base so a related object's JSON
 * is added to Message, and Messages supplies the text used when the sync error limit is reached.
 */
using System;

namespace DalleRel.Model.Exceptions
{
    public class SyncCancelException : CustomExpetionBase
    {
        public SyncCancelException() { }

        public SyncCancelException(string message, object relatedObject = default(object))
            : base(message, relatedObject)
        {}

        public SyncCancelException(string message, Exception inner, object relatedObject = default(object))
            : base(message, inner, relatedObject)
        {}

        public static class Messages
        {
            public static string MaxErrorCount()
            {
                return "Max on sync errors count reached!";
            }
        }
    }
}
