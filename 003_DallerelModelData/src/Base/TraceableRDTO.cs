using System;
using Infrastructure.Traceability;

namespace Dallerel.Model.Data.Base
{
    /// <summary>
    /// The audit stamp shared by records: settable for the data layer and readable as a trace.
    /// </summary>
    public class TraceableRDTO : IPublicTraceable, ITraceable
    {
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
    }
}
