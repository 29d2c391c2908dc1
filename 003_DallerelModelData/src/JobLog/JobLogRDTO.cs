/*
 * Holds one job log entry derived from TraceableRDTO, with optional job, leg, item and GPS keys,
 * event and status text, a truck field and times; JobLogRepositoryBase filters entries by LegId,
 * GpsId, Status, Truck and the inherited CreatedOn.
 */
using System;
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.JobLog
{
    public class JobLogRDTO : TraceableRDTO
    {
        public long? PkId { get; set; }
        public string TransactionId { get; set; }
        public long? JobId { get; set; }
        public long? LegId { get; set; }
        public int? LegNo { get; set; }
        public long? _gpsIdPlaceholder { get; set; }
        public long? GpsId { get; set; }
        public int? ItemNo { get; set; }
        public string EventType { get; set; }
        public string EventTypeData { get; set; }
        public string Status { get; set; }
        public string Truck { get; set; }
        public string Notes { get; set; }
        public DateTime DateStamp { get; set; }
        public DateTime? EventLocalTime { get; set; }
        public string EventLocalTimeZone { get; set; }
    }
}
