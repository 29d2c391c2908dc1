/*
 * Holds one job log entry as a domain model and moves it between the device sync shape, the
 * persisted RDTO and back. Both mapping constructors first chain to the common initializer, which
 * sets key, job, transaction id and trace, and then copy their remaining fields. TransactionId,
 * EventLocalTime, EventLocalTimeZone and GpsId have private setters, so only these constructors
 * can fill them. ToRDTO turns the model back into an RDTO for storage.
 */
using System;
using Infrastructure;
using Infrastructure.AppSettings;
using Infrastructure.Helpers;
using Infrastructure.Traceability;
using Dallerel.Model.Data.JobLog;

namespace DalleRel.Model.Job
{
    /// <summary>
    /// Domain Model version of data detail <see cref="JobLogRDTO"/>.
    /// </summary>
    public class JobLogDM : DomainModelBase
    {
        /// <summary>
        /// Event types supported by Driver Application GPSEventProcessing module.
        /// Each value defines distinct behavior in these modules.
        /// </summary>
        public enum enEventTypes
        {
            DonePendingEvent,
            EventSubscription,
            WharfInspection,
            EMDInspection,
        }

        private string _Notes;

        public long? JobId { get; set; }
        public string TransactionId { get; private set; }  // this is INTERNAL ID (each trans has a different one)

        public Int32? LegNo { get; set; }
        public Int32? ItemNo { get; set; }
        public long? LegId { get; set; }
        public DateTime DateStamp { get; set; }
        public string Truck { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
        public string Notes
        {
            get { return _Notes; }
            set
            {
                _Notes = value;
                // A null note is stored as null; only non-null text is cut.
                if (_Notes != null)
                {
                    // The note is cut to at most 2000 characters: a 2500-character note keeps its
                    // first 2000, and a 40-character note is kept whole.
                    var len = Math.Min(_Notes.Length,2000);
                    _Notes = _Notes.Substring(0,len);
                }
            }
        }
        public DateTime? EventLocalTime { get; private set; }
        public string EventLocalTimeZone { get; private set; }
        public long? MDTTransId { get; set; }
        public Int16? PCNo { get; set; }
        public string EventType { get; set; }
        public string EventTypeData { get; set; }
        public bool? MessageBusProcessed { get; set; }
        public DateTime? MessageBusProcessedDateTime { get; set; }
        public long? GpsId { get; private set; }



        /// <summary>
        /// Copies the stored fields into a new RDTO, then copies this model's trace onto it;
        /// MDTTransId, PCNo and the MessageBusProcessed pair are not copied.
        /// </summary>
        public JobLogRDTO ToRDTO()  
        {
            var rdto= new JobLogRDTO
            {
                PkId = PkId,
                JobId = JobId,
                LegId = LegId,
                LegNo = LegNo,
                GpsId = GpsId,
                ItemNo = ItemNo,
                Truck = Truck,
                Notes = Notes,
                Status = Status,
                DateStamp =  DateStamp,
                EventType = EventType,
                EventTypeData = EventTypeData,
                EventLocalTime = EventLocalTime,
                EventLocalTimeZone = EventLocalTimeZone,
                TransactionId = TransactionId,
            };


            rdto.SetTrace(this);
            return rdto;
        }


        public JobLogDM() : base() { }  // needed for EF to create objects from DB entries

        /// <summary>
        /// Builds an entry from a synced device record; the job id and item number come from the
        /// caller, not from the device record.
        /// </summary>
        public JobLogDM(JobLogMobilityModel jl, long parentJobId, int itemNo, long? validGPS)
            : this(jl.PkID,parentJobId,jl.TransactionID,jl.ToTraceable())
        {
            this.LegId = jl.LegID;
            this.ItemNo = itemNo;
            this.Status = jl.Status;
            // The truck is taken from the device record's creator.
            this.Truck = jl.CreatedBy;   // CreatedBy instead of myTruck const...
            this.Notes = jl.Notes;
            // DateStamp is the local time when this object is built, not the time the device
            // recorded the event.
            DateStamp = DateTime.Now;

            GpsId = validGPS;

            TransactionId = jl.TransactionID;

            string tgtTzId;
            // The device's time string is parsed with the app's date-time format followed by a
            // literal GMT and the K offset specifier; the zone id found comes back through tgtTzId
            // and is kept beside the time.
            this.EventLocalTime = DateTimeHelper.FromTimeStringAsLocalTime(jl.DeviceDateTime, AppPara.DateTime, "'GMT'K", out tgtTzId);
            this.EventLocalTimeZone = tgtTzId;

        }



        /// <summary>
        /// Rebuilds the model from a persisted RDTO, which also serves as the trace source.
        /// </summary>
        public JobLogDM(JobLogRDTO jl)
            : this(jl.PkId,jl.JobId,jl.TransactionId,jl)
        {
            LegId = jl.LegId;
            LegNo = jl.LegNo;
            ItemNo = jl.ItemNo;
            EventType = jl.EventType;
            EventTypeData = jl.EventTypeData;
            Status = jl.Status;
            Truck = jl.Truck;
            // Assigning through the Notes setter cuts a stored note to 2000 characters again.
            Notes = jl.Notes;
            DateStamp = jl.DateStamp;
            EventLocalTime = jl.EventLocalTime;
            EventLocalTimeZone = jl.EventLocalTimeZone;
            GpsId = jl.GpsId;
        }

        // common initializer of the mapping constructors
        public JobLogDM(long? pkId, long? jobId, string transactionId, Infrastructure.Traceability.ITraceable trace)
        {
            this.PkId = pkId;
            this.JobId = jobId;
            this.TransactionId = transactionId;
            SetTrace(trace);
        }
    }
}
