/*
 * Holds one job leg as a single flat record: job-level, leg-level, item, consignment-note and
 * manifest values sit side by side as plain settable properties. Only the log list, the dispatch
 * rules and the POD signature are kept as nested objects. No member validates, converts or links
 * its values. Any rule between fields, such as Cancelled against CancelReason or Status against
 * JobStatus, must be kept by whatever fills the record. JobLogOldDM is the element type of the log
 * list, with one entry per status report.
 */
using System;
using System.Collections.Generic;
using DalleRel.Model.Dispatch;
using DalleRel.Model.Signature;
using Infrastructure.Helpers;

namespace DalleRel.Model.Job
{
    public class JobDomainModel_Flat : DomainModelBase
    {
        public string DBAccount { get; set; }
        public string Account { get; set; }
        public string DeviceStatus { get; set; }

        // job
        public Int64 JobID { get; set; }
        /// <summary>
        /// Nullable, unlike LegNo, so a record can exist with no item number, while the leg number
        /// is always a value and reads zero when never set.
        /// </summary>
        public int? ItemNo { get; set; }
        public int LegNo { get; set; }
        public string FleetNo { get; set; }

        // leg
        public string FromName { get; set; }
        public string FromAd { get; set; }
        public string ToName { get; set; }
        public string ToAd { get; set; }
        /// <summary>
        /// Date and time are kept as separate strings and again as one universal string; nothing
        /// here parses them or keeps the three in step.
        /// </summary>
        public string DateRequired { get; set; }
        public string TimeRequired { get; set; }
        public string DateTimeRequiredUniversal { get; set; }
        public string Notes { get; set; }
        public string Status { get; set; }
        public string JobStatus { get; set; }
        public bool Cancelled { get; set; }

        public string GeoCode { get; set; }
        public string PkID { get; set; }

        /// <summary>
        /// No initializer, so the list is null until assigned; check it before iterating.
        /// </summary>
        public List<JobLogOldDM> JobLogs { get; set; }
        public DispatchRulesDomainModel DispatchRules { get; set; }

        // Version 1 Features
        public string Caller { get; set; }
        public string CallerPhone { get; set; }
        public string Authoriser { get; set; }
        public string CaseNo { get; set; }
        public string jobtime { get; set; }
        public bool WaitAndReturn { get; set; }
        public string TransferCode { get; set; }
        public string FromWard { get; set; }
        public string ToWard { get; set; }
        public string FromSuburb { get; set; }
        public string ToSuburb { get; set; }
        public string PatName { get; set; }
        public string PatLastName { get; set; }
        public string PatDOB { get; set; }
        public string PatAge { get; set; }
        public string PatPhone { get; set; }
        public string Equipment { get; set; }
        public string Diagnosis { get; set; }
        public string CustomImpNumber { get; set; }

        public string Escort { get; set; }
        public string Acuity { get; set; }
        public string CancelReason { get; set; }
        public string CancelledOnArrivalReason { get; set; }

        // (leg level)
        public bool SingleLoadOnly { get; set; }
        public string MultiLoadNotes { get; set; }

        // (job level) - Delay information
        public int DelayTime { get; set; }
        public string DelayReason { get; set; }

        // (job level)
        public string Appointment { get; set; }

        // (job level) 
        public string DispatchGroup { get; set; }

        // (job level)
        public decimal sortorder { get; set; }
        public string ReadyTime { get; set; }
        public bool Infectious { get; set; }
        public bool MultiLoad { get; set; }
        public bool PTOCar { get; set; }
        public int KM { get; set; }
        public decimal KMCharge { get; set; }


        // ToConNote
        public string ToSiteNumber { get; set; }
        public string ToContact { get; set; }
        /// <summary>
        /// Nullable, so a missing id reads as null rather than zero; FromUniqueID below works the
        /// same way.
        /// </summary>
        public int? ToUniqueID { get; set; }
        // FromConNote
        public string FromSiteNumber { get; set; }
        public string FromContact { get; set; }
        public int? FromUniqueID { get; set; }


        // LegItem
        public string RefNo { get; set; }
        public string CustRef { get; set; }
        public string Ref4 { get; set; }
        public string ConNote { get; set; }
        public string GoodsType { get; set; }
        public string GoodsDesc { get; set; }
        /// <summary>
        /// Quantity, weight and cubic are nullable decimals, which lets an unknown measure stay
        /// null instead of being reported as zero.
        /// </summary>
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public string ShipName { get; set; }

        public string ReleaseNo { get; set; }
        public string JobItemReleaseNo { get; set; }

        public string ShippingAgent { get; set; }

        // DrawManifest Domain Model ///
        public string GridNo { get; set; }
        public string SlotNo { get; set; }
        public string DangerousGoods { get; set; }

        public string DoorTypes { get; set; }
        public string HandlingNotes { get; set; }

        public string HandlingPortableEquip { get; set; }
        public bool HandlingInsurance { get; set; }
        public string HandlingInsuranceNotes { get; set; }

        public string Supervisor { get; set; }

        public SignatureDomainModel PODSignature { get; set; }
    }

    public class JobLogOldDM : DomainModelBase
    {
        public string Status { get; set; }
        public string DeviceStatus { get; set; }
        /// <summary>
        /// Not nullable, so an entry built without a device time carries DateTime.MinValue.
        /// </summary>
        public DateTime DeviceDateTime { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Ties the log entry to a leg by its numeric id; nothing here checks that the leg exists.
        /// </summary>
        public int ConsignmentLegID { get; set; }
    }
}
