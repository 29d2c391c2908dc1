/*
 * Models a job with its account, contact, address and phone numbers, status and timing fields, and
 * contract details. It also holds the job's dispatch items, requests, items, contacts and alerts,
 * plus exemption and KPI values. Dates are mostly nullable DateTime while times stay strings, so
 * each date and its time sit in two separate properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using DalleRel.Model.Task.MELLANEX;



namespace DalleRel.Model.Task
{
    public partial class JobDomainModel : DomainModelBase
    {
        /// <summary>
        /// The job ID is held as a string here, while the dispatch, item and log models hold it as
        /// Int64, so values must be converted when passed between them.
        /// </summary>
        public String JobID { get; set; }
        public String Account { get; set; }
        public String Contact { get; set; }
        /// <summary>
        /// DispatchItems is a List, while requests, contacts, items and alerts are typed as
        /// IEnumerable, so adding to them means assigning a new sequence.
        /// </summary>
        public List<DispatchItemDomainModel> DispatchItems { get; set; }
        public IEnumerable<JobRequestDM> JobRequests { get; set; }
        /// <summary>
        /// A single DispatchItemID sits beside the DispatchItems list; nothing here ties it to an
        /// entry in that list.
        /// </summary>
        public Int64 DispatchItemID { get; set; }
        public int DocumentsAttached { get; set; }
        public String Truck { get; set; }
        public String OrderNo { get; set; }
        public String Priority { get; set; }
        public String PrioritySeq { get; set; }
        public bool IsFOWApplicable { get; set; }
        public String ColorCode { get; set; }
        public String Description { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? PaidDate { get; set; }
        /// <summary>
        /// InvoiceNo and PayNo are nullable, so null can mark an absent number.
        /// </summary>
        public Int64? InvoiceNo { get; set; }
        public Int64? PayNo { get; set; }
        /// <summary>
        /// The status date and time are strings, unlike the DateTime? date fields below.
        /// </summary>
        public String StatusDate { get; set; }
        public String StatusTime { get; set; }
        public String PropertyType { get; set; }
        public String Address { get; set; }
        public String Suburb { get; set; }
        public String PhHome { get; set; }
        public String PhWork { get; set; }
        public String Mobile { get; set; }
        public String JobStatus { get; set; }
        public Boolean Cancelled { get; set; }
        public Boolean IsPosted { get; set; }
        public Boolean IsEditable { get; set; }
        public String StatusUpdated { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? StartDate { get; set; }
        public String StartTime { get; set; }
        public DateTime? CompleteDate { get; set; }
        public DateTime? RequiredDate { get; set; }
        public DateTime? DateDone { get; set; }
        public DateTime? DateResponded { get; set; }
        public DateTime? ECDDate { get; set; }
        public String RequiredTime { get; set; }
        public String CompleteTime { get; set; }
        public String ContractNo { get; set; }
        public String Contractor { get; set; }
        public String ContractorNotes { get; set; }
        public IEnumerable<ContactDomainModel> AdditionalContacts { get; set; }
        public IEnumerable<JobItemDomainModel> JobItems { get; set; }
        public IEnumerable<AlertsDomainModel> Alerts { get; set; }
        public String JobType { get; set; }
         public Nullable<Int64> SiteId { get; set; }
         public String SiteName { get; set; }
        public String CustomerName { get; set; }
        public String DispatchNotes { get; set; }
        public String GeoCode { get; set; }
        public Decimal? Total { get; set; }
        /// <summary>
        /// ExemptionAllowed is a plain Boolean, but the other Ex flags are nullable, so each can be
        /// true, false or unset.
        /// </summary>
        public Boolean ExemptionAllowed { get; set; }
        public Boolean? ExSent { get; set; }
        public Boolean? ExemptionDeclined { get; set; }
        public Boolean? ExDone { get; set; }
        public Boolean? ExGranted { get; set; }
        public Boolean? ExResp { get; set; }
        public String ExReason { get; set; }
        
        /// <summary>
        /// The KPI colour and message are free strings; KPIActive defaults to false.
        /// </summary>
        public String KPIColor { get; set; }
        public String KPIMessage { get; set; }
        public Boolean KPIActive { get; set; }
        

    }
}
