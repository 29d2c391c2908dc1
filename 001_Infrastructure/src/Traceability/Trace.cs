/*
 * Holds who created and who last updated something, and when. The constructors either stamp a new
 * trace with one identity and the current local time, or copy four given values. The INewTraceable
 * constructor reuses the booked values when BookedOn is set.
 */
using System;
using Infrastructure.Helpers;

namespace Infrastructure.Traceability
{
    public class Trace : ITraceable
    {
        public Trace(string identity)
        {
            SetNewTrace(identity);
        }

        public Trace(INewTraceable newTraceDetails, string identity)
        {
            // Without a booking date the details are treated as new and the given identity is
            // used. With one, missing update fields fall back to BookedBy and BookedOn.
            if (!newTraceDetails.BookedOn.HasValue)
                SetNewTrace(identity);
            else
                SetTrace(newTraceDetails.BookedBy, newTraceDetails.BookedOn.Value,
                         string.IsNullOrWhiteSpace(newTraceDetails.LastUpdatedBy) ? newTraceDetails.BookedBy : newTraceDetails.LastUpdatedBy,
                         newTraceDetails.LastUpdatedOn.HasValue ? newTraceDetails.LastUpdatedOn.Value : newTraceDetails.BookedOn.Value);
        }

        public Trace(string createdBy, DateTime createdOn, string updatedBy, DateTime updatedOn)
        {
            SetTrace(createdBy, createdOn, updatedBy, updatedOn);
        }

        public Trace(ITraceable traceable)
        {
            SetTrace(traceable.CreatedBy, traceable.CreatedOn, traceable.LastUpdatedBy, traceable.LastUpdatedOn);
        }

        public DateTime CreatedOn { get; protected set; }
        public string CreatedBy { get; protected set; }
        public DateTime LastUpdatedOn { get; protected set; }
        public string LastUpdatedBy { get; protected set; }

        protected void SetTrace(string createdBy, DateTime createdOn, string updatedBy, DateTime updatedOn)
        {
            CreatedBy = createdBy;
            LastUpdatedBy = updatedBy;
            CreatedOn = createdOn;
            LastUpdatedOn = updatedOn;
        }

        protected void SetNewTrace(string identity)
        {
            CreatedBy = identity;
            LastUpdatedBy = identity;
            // Each stamp reads DateTime.Now separately, in local time, so the two can differ by a
            // few ticks.
            CreatedOn = DateTime.Now;
            LastUpdatedOn = DateTime.Now;
        }
    }
}
