/*
 * Pairs a job ID with a list of that job's log entries.
 */
using DalleRel.Model.Task;
using System.Collections.Generic;

namespace DalleRel.Model.API.Responses.Tasks
{
    public class JobLogAPIResponse
    {
        public long JobID { get; set; }
        public List<JobLogDomainModel> Logs { get; set; }
    }

}//end of ns
