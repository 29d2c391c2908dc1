/*
 * Records one request on a job with its description, status, requester and a non-nullable request
 * time.
 */
using System;
using DalleRel.Model.Lookup;


namespace DalleRel.Model.Task
{
    public partial class JobRequestDM : DomainModelBase
    {
        #region Wrapper

        public String Description { get; set; } 
        public String Status { get; set; } 
        public String RequestedBy { get; set; } 
        public DateTime RequestTime { get; set; } 
       

        #endregion
    }
}
