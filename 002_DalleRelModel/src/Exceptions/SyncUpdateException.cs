/*
 * Exception for failed sync updates, which forwards to the base for the JSON object details.
 * Messages builds its texts: a missing parent for a named entity, and a server update requested
 * for an entity configured so that no such update should happen.
 */
using System;
using Infrastructure.Helpers;

namespace DalleRel.Model.Exceptions
{
    public class SyncUpdateException : CustomExpetionBase
    {
        public SyncUpdateException() { }

        public SyncUpdateException(string message, object relatedObject = default(object))
            : base(message, relatedObject)
        {}

        public SyncUpdateException(string message, Exception inner, object relatedObject = default(object))
            : base(message, inner, relatedObject)
        {}

        public static class Messages
        {
            /// <summary>
            /// objectData is appended directly after "!". For example, ("Leg", " id=3") gives
            /// "failed to find parent object for Leg! id=3", and the default "" leaves the text
            /// ending at "!".
            /// </summary>
            public static string FailedToFindParentFor(string entityName, string objectData = "")
            {
                return $"failed to find parent object for {entityName}!{objectData}";
            }

            public static string UnauthorisedFromServerUpdateRequestFor(string entityName)
            {
                return $"{entityName} entity has been incorrectly configured on a client. No server update should be requested!";
            }
        }
    }
}
