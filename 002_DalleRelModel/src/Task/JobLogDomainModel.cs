/*
 * Records one log entry for a job dispatch: request code and detail, status, device time, notes,
 * and start, complete and actual dates and times held as text.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace DalleRel.Model.Task
{
    public partial class JobLogDomainModel : DomainModelBase
    {
        /// <summary>
        /// A decimal UID, unlike the Int64 JobId and long DispatchItemId below.
        /// </summary>
        public decimal UID { get; set; }

        [StringLength(13)]
        public String StartDate { get; set; }

        [StringLength(13)]
        public String StartTime { get; set; }

        public String CompleteDate { get; set; }

        [StringLength(13)]
        public String CompleteTime { get; set; }

        [StringLength(3)]
        public String Request { get; set; }

        public String RequestDetail { get; set; }

        public String RequestDetailOther { get; set; }

        [StringLength(20)]
        public String ExpectCompletionDate { get; set; }

        public Int64 JobId { get; set; }

        public long DispatchItemId { get; set; }

        [StringLength(1)]
        public String Status { get; set; }

        [StringLength(1)]
        public String DeviceStatus { get; set; }

        public DateTime DeviceDateTime { get; set; }

        public String Notes { get; set; }

        /// <summary>
        /// ActualDate and ActualTime are capped strings, and ActualDateDate holds a nullable
        /// DateTime beside them; nothing here derives one from the other.
        /// </summary>
        [StringLength(10)]
        public String ActualDate { get; set; }

        [StringLength(10)]
        public String ActualTime { get; set; }

        public Nullable<DateTime> ActualDateDate { get; set; }

        [StringLength(10)]
        public String UserName { get; set; }
    }
}
