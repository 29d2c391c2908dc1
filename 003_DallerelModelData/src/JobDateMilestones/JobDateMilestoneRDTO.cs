/*
 * Records one milestone at a sequence position, pairing a source time with a target time, each
 * with an optional UTC value, plus a summary text, creation stamps and its milestone type.
 */
using System;

namespace Dallerel.Model.Data.JobDateMilestones
{
    public class JobDateMilestoneRDTO
    {
        public long ID { get; set; }
        public int Seq { get; set; }
        public DateTime SourceDateTime { get; set; }
        public DateTime? SourceDateTimeUTC { get; set; }
        public DateTime TargetDateTime { get; set; }
        public DateTime? TargetDateTimeUTC { get; set; }
        public string StepsTakenSummary { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }

        public JobDateMilestoneTypeRDTO DateType { get; set; }
    }
}
