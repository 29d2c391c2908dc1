namespace DalleRel.Model.Synchronisation
{    
    /// <summary>
    /// Defines various constants that may be used in data synchronisation.
    /// </summary>
    public struct SyncConstants
    {
        /// <summary>
        /// Defines the default number of errors that will be allowed for any particular entity.
        /// </summary>
        public const short DefaultNumberOFSyncErrorsAllowed = 5;

        /// <summary>
        /// These are constants, so they are copied into callers at compile time; a change needs
        /// callers rebuilt.
        /// </summary>
        public static class Messages {

            /// <summary>
            /// Message used for display when there is an unexpected (and likely unracovrable).
            /// </summary>
            public const string DefaultSynchronisationMessage = "There was a problem updating this record during synchronisation with the server.";

        }

    }


    /// <summary>
    /// Enum defining the possible phases of synchronisation.
    /// </summary>
    public enum SyncPhase
    {
        /// <summary>
        /// The phases are numbered in the order listed: updates to the server, then updates from
        /// the server, then the orphaned records check.
        /// </summary>
        UpdatesToServer = 1,
        UpdatesFromServer = 2,
        OrphanedRecordsCheck = 3
    }

}
