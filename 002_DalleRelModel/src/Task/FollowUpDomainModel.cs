/*
 * Records a follow-up request on a job dispatch, with its IDs, detail, status and source, and
 * flags for whether it may be edited or deleted.
 */
using System;
using DalleRel.Model.Lookup;
namespace DalleRel.Model.Task
{
    public  partial class FollowUpDomainModel : DomainModelBase
    {
        public Boolean Editable { get; set; }
        public Boolean Deletable { get; set; }
        public Int64 JobID { get; set; }
        public Int64 DispatchID { get; set; }
        public Int64 RequestID { get; set; }
        public String RequestDetail { get; set; }
        public String Status { get; set; }
        public String Source { get; set; }
    }
}
