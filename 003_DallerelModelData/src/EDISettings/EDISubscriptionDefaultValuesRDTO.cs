/*
 * Plain data holder with no logic: an integer key, message routing strings and a URI, then three
 * regions of default strings for a job, its legs and its items, followed by an approval flag,
 * audit stamps and two optional consignee keys. Nothing here fills in or checks any value, so
 * every string may be null and unset dates read as DateTime.MinValue.
 */
using Dallerel.Model.Data.Base;
using System;

namespace Dallerel.Model.Data.EDISettings
{
    public class EDISubscriptionDefaultValuesRDTO
    {
        public int EDISubscriptionDefaultValueID { get; set; }
        public string MessageTo { get; set; }
        public string MessageFrom { get; set; }
        /// <summary>
        /// MessageType is a plain int with no enum or range enforced here, so any integer can be
        /// stored, and it reads as 0 when unset.
        /// </summary>
        public int MessageType { get; set; }
        public string Uri { get; set; }
        #region Job Details
        public string DefaultAccount { get; set; }
        public string DefaultDispatchGroup { get; set; }
        public string DefaultBranch { get; set; }
        public string DefaultServiceCode { get; set; }
        public string DefaultJobStatus { get; set; }
        public string DefaultJobType { get; set; }
        public string DefaultGoodsType { get; set; }
        public string DefaultContact { get; set; }
        public string DefaultDirection { get; set; }
        public string DefaultFleetNumber { get; set; }
        #endregion
        #region Job Leg Details
        public string DefaultToName { get; set; }
        public string DefaultToAdd1 { get; set; }
        public string DefaultToAdd2 { get; set; }
        public string DefaultToAdd3 { get; set; }
        public string DefaultFromName { get; set; }
        public string DefaultFromAdd1 { get; set; }
        public string DefaultFromAdd2 { get; set; }
        public string DefaultFromAdd3 { get; set; }
        #endregion
        #region Item Details
        public string DefaultGoodsDescription { get; set; }
        public string DefaultJobNotes { get; set; }
        #endregion
        public Boolean IsApproved { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        /// <summary>
        /// Only these two consignee keys are nullable numbers, so null stays distinct from 0 here,
        /// unlike the int fields above.
        /// </summary>
        public int? DefaultFromConsigneeID { get; set; }
        public int? DefaultToConsigneeID { get; set; }
    }
}
