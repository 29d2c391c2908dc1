using System.Collections.Generic;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Transport object for JobFleetAndMAnifestAssignRequest
    /// </summary>
    public class JobFleetAndManifesAssignCommandRequestDTO
    {
        /// <summary>
        /// Sent as its integer value, so keep the existing numbers when adding members and add new
        /// ones at the end.
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// The Unassign flags below decide whether Assign attaches or detaches.
            /// </summary>
            Assign = 0, // assign to fleet or manest or unassign from fleet or manifest
            Dispatch,   // dispatch to fleet or manifest
            Revoke,     // rvoke from fleet or manifest
        }

        // Assignment options...

        public string Fleet { get; set; }
        public string Driver { get; set; }
        public string Trailer { get; set; }
        public int? ManifestId { get; set; }
        /// <summary>
        /// When true this takes part in an Assign action, and the value of ManifestId is not used
        /// for unassigning.
        /// </summary>
        public bool ManifestUnassign { get; set; }
        public bool FleetUnassign { get; set; }
        public bool DriverUnassign { get; set; }
        public bool TrailerUnassign { get; set; }

        // DATA

        // Legs
        public List<long> LegUIDs { get; set; }

        // How assignment/dispatch should be done
        public ActionType Type { get; set; }
    }
}
