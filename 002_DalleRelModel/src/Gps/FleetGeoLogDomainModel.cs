namespace DalleRel.Model.Gps
{
    /// <summary>
    /// Specific geolog for GeoCode service. 
    /// Only log when a fleet starts a job as the first job.
    /// </summary>
    public class FleetGeoLogDomainModel:DomainModelBase
    {
        /// <summary>
        /// Fleet whose first-job location is logged.
        /// </summary>
        public string Fleet { get; set; }

        public string  FirstGeoInfo  { get; set; }
        public string LastGeoInfo { get; set; }


        /// <summary>
        /// Jobs and history are kept as plain strings; this model applies no format to them.
        /// </summary>
        public string GeoInfoHistory  { get; set; }

        public string UserTicket { get; set; }

        public string Jobs { get; set; }
    }
}
