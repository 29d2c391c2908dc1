/*
 * Sync model for one survey run: header ID, device UUID, data, start and end strings, and GPS
 * links through GpsID or a local link string.
 */
using DalleRel.Model.Gps;
using DalleRel.Model.Job;
using DalleRel.Model.MobilePlus;

namespace DalleRel.Model.Survey
{
    public class SurveyMobilityModel : MobilitySynchronisableModel, ILinkedToMobilityGPS
    {
        public long HeaderID { get; set; }
        public string DeviceUUID { get; set; }
        public string Data { get; set; }
        public long? GpsID { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        /// <summary>
        /// This is a get-only auto-property, and the constructor does not set it, so it always
        /// reads null. GpsID is the settable GPS key.
        /// </summary>
        public long? GPSPositionID { get; }
        public string GPSPositionLocalLink { get; set; }
        public SurveyMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed,false)
        {
        }
    }
}
