using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Job
{
    /// <summary>
    /// Domain Model version of data RDTO for <see cref="JobLogRDTO"/> data object
    /// This is specific DM representing data for MOBILITY application that runs OFFLINE.
    /// The purpose is to hold all the attributes required for Synchronisation of JobLog RDTO
    /// with MOBILITY applications.
    /// </summary>
    public class JobLogMobilityModel : MobilitySynchronisableModel, DalleRel.Model.Gps.ILinkedToMobilityGPS
    {
        /// <summary>
        /// Logs pass the same base arguments as JobItemMobilityModel, so they are retried alike.
        /// </summary>
        public JobLogMobilityModel()
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
        }
        public long? LegID { get; set; }
        /// <summary>
        /// Presumably a device-side link for legs that have no server LegID yet; the shown code
        /// does not use it.
        /// </summary>
        public string JobItemLegLocalLink { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Raw device time string, parsed later by JobLogDM into a local time and time zone.
        /// </summary>
        public string DeviceDateTime { get; set; }
        public string Notes { get; set; }
        public long? PositionID { get; set; }

        public long? GPSPositionID { get; set; }
        public string GPSPositionLocalLink { get; set; }
    }
}
