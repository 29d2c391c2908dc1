/*
 * Describes one dispatch of a job: its truck, status, colour code, required date and time, and the
 * job items attached to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace DalleRel.Model.Task
{
    public partial class DispatchItemDomainModel : DomainModelBase
    {
        public Int64 JobID { get; set; }

        public long DispatchItemId { get; set; }

        /// <summary>
        /// When DataAnnotations validation runs, StringLength caps Truck and TimeRequired at 10
        /// characters, Status at 30 and ColorCode at 200.
        /// </summary>
        [StringLength(10)]
        public String Truck { get; set; }

        [StringLength(30)]
        public String Status { get; set; }

        [StringLength(200)]
        public String ColorCode { get; set; }

        public DateTime? DateRequired { get; set; }

        [StringLength(10)]
        public String TimeRequired { get; set; }
        public List<JobItemDomainModel> JobItems { get; set; }

    }
}
