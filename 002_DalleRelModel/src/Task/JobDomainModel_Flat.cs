/*
 * Holds a job in flattened form: dates and times are strings with StringLength caps, JobID is an
 * Int64 and PkID is a string of up to 21 characters. It also carries job logs, two item lists and
 * the dispatch rules. The StringLength limits only take effect where DataAnnotations validation
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DalleRel.Model.Dispatch;


namespace DalleRel.Model.Task
{
    public partial class JobDomainModel_Flat : DomainModelBase
    {

        /// <summary>
        /// The caps are checked by DataAnnotations validation, not by the setter, so longer values
        /// can still be assigned and only fail when validated.
        /// </summary>
        [StringLength(15)]
        public String DBAccount { get; set; }
        
        [StringLength(21)]
        public String PkID { get; set; }

        public Int64 JobID { get; set; }

        public String DateRequired { get; set; }

        public String TimeRequired { get; set; }

        /// <summary>
        /// A third date-time string that sits beside DateRequired and TimeRequired; nothing here
        /// builds it from them.
        /// </summary>
        public String DateTimeRequiredUniversal { get; set; }

        public String Notes { get; set; }


        /// <summary>
        /// Status is capped at 3 characters and DeviceStatus at 1, unlike JobStatus, which allows
        /// 10.
        /// </summary>
        [StringLength(3)]
        public String Status { get; set; }

        public Boolean Cancelled { get; set; }

        [StringLength(1)]
        public String DeviceStatus { get; set; }

        public String GeoCode { get; set; }

        public List<JobLogDomainModel> JobLogs { get; set; }

        public String StockCode { get; set; }

        public String Unit { get; set; }

        /// <summary>
        /// A non-nullable decimal, so an unset price reads as 0.
        /// </summary>
        public decimal UnitPrice { get; set; }

        public Int64 DispatchItemID { get; set; }

        [StringLength(15)]
        public String Truck { get; set; }

        public String Account { get; set; }

        [StringLength(20)]
        public String OrderNo { get; set; }

        [StringLength(1)]
        public String Priority { get; set; }

        public Int32 PrioritySeq { get; set; }

        public String ColorCode { get; set; }

        public String Description { get; set; }

        public String Address { get; set; }

        public String Suburb { get; set; }

        [StringLength(25)]
        public String Contact { get; set; }

        [StringLength(20)]
        public String PhHome { get; set; }

        [StringLength(20)]
        public String PhWork { get; set; }

        [StringLength(20)]
        public String Mobile { get; set; }

        [StringLength(10)]
        public String JobStatus { get; set; }

        [StringLength(10)]
        public String StartDate { get; set; }

        [StringLength(10)]
        public String StartTime { get; set; }

        [StringLength(10)]
        public String CompleteDate { get; set; }

        [StringLength(10)]
        public String CompleteTime { get; set; }

        public Boolean Capital { get; set; }

        public Boolean Responsive { get; set; }

        public String ContractNo { get; set; }

        /// <summary>
        /// JobDetails and JobItems share a type but are separate lists; nothing here keeps them in
        /// step, and neither list is initialised.
        /// </summary>
        public List<JobItemDomainModel> JobDetails { get; set; }
        public List<JobItemDomainModel> JobItems { get; set; }
        public DispatchRulesDomainModel DispatchRules { get; set; }

        [StringLength(10)]
        public String JobType { get; set; }
        public String SiteName { get; set; }
        public String CustomerName { get; set; }

        public String DispatchNotes { get; set; }
    }
}
