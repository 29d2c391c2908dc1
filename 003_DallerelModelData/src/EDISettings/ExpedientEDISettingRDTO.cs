/*
 * Holds one record of EDI settings: company and account identifiers, email addresses, a run of
 * integer fields named for creating or updating jobs, items and legs and for each message kind, a
 * start and end time, audit stamps, an interface type and an optional day count. There is no
 * logic, so no value is validated or interpreted here.
 */
using Dallerel.Model.Data.Base;
using System;

namespace Dallerel.Model.Data.EDISettings
{
    public class ExpedientEDISettingRDTO
    {
        public int ExpedientEDISettingsID { get; set; }
        public string CompanyCode { get; set; }
        public string Account { get; set; }
        public string EDIEmailMessagesFrom { get; set; }
        public string EDIEmailMessagesTo { get; set; }
        /// <summary>
        /// These fields are int, not bool, so nothing here limits them to 0 and 1.
        /// </summary>
        public int CreateJob { get; set; }
        public int CreateJobItems { get; set; }
        public int CreateJobLegs { get; set; }
        public int UpdateJob { get; set; }
        public int UpdateJobItems { get; set; }
        public int UpdateJobLegs { get; set; }
        public int ProcessBookingRequestMsg { get; set; }
        public int SendBookingAlertEmail { get; set; }
        public string BookingAlertEmailAddress { get; set; }
        public int ProcessUpdateBookingRequestMsg { get; set; }
        public int ProcessBookingAcknowledgeMsg { get; set; }
        public int ProcessUpdateBookingAcknowledgeMsg { get; set; }
        public int ProcessWharfTimeMsg { get; set; }
        public int ProcessContainerScheduledDeliveryMsg { get; set; }
        public int ProcessContainerInCarrierYardMsg { get; set; }
        public int ProcessContainerDeliveredMsg { get; set; }
        public int ProcessEmptyContainerMsg { get; set; }
        public int ProcessEmptyDehireMsg { get; set; }
        /// <summary>
        /// Both times are non-nullable, and nothing checks that StartDateTime comes before
        /// EndDateTime.
        /// </summary>
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public string InterfaceType { get; set; }
        /// <summary>
        /// CancelNoOfDays is nullable, so null is kept apart from 0.
        /// </summary>
        public int? CancelNoOfDays { get; set; }
    }
}
