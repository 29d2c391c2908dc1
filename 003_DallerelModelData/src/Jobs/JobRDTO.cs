/*
 * Defines a job and two context objects for it: a freight context with references, dangerous-goods
 * records and addresses, and a medical context with caller and transfer details. JobRDTO derives
 * from TraceableRDTO and may hold either context. Its own dangerous-goods records sit in a private
 * list that only SetDGRecord and GetDGRecords reach.
 */
using System;
using System.Collections.Generic;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Data.DG;
using Dallerel.Model.Data.JobType;

namespace Dallerel.Model.Data.Jobs
{
    /// <summary>
    /// The freight context keeps its own public DgRecords list, separate from the private list
    /// inside JobRDTO.
    /// </summary>
    public class JobContextFreightRDTO : IDirectionalRDTO
    {
        public string RefNo { get; set; }
        public string ConsNo { get; set; }
        public List<DGRecordRDTO> DgRecords { get; set; }
        public long? FromConsigneePkId { get; set; }
        public string FromAdd1 { get; set; }
        public string FromAdd2 { get; set; }
        public string FromAdd3 { get; set; }
        public long? ToConsigneePkId { get; set; }
        public string ToAdd1 { get; set; }
        public string ToAdd2 { get; set; }
        public string ToAdd3 { get; set; }
        public string FromPostCode { get; set; }
        public string FromDepot { get; set; }
        public string FromName { get; set; }
        public string FromSite { get; set; }
        public string ToName { get; set; }
        public string ToSite { get; set; }
        public string ToPostCode { get; set; }
        public string ToDepot { get; set; }
    }

    public class JobContextMedRDTO
    {
        public string Authoriser { get; set; }
        public string Branch { get; set; }
        public string Caller { get; set; }
        public string CallerPhone { get; set; }
        public string TransferCode { get; set; }
        public bool WaitAndReturn { get; set; }
        public bool BookedByFax { get; set; }
    }

    public class JobRDTO : TraceableRDTO
    {
        public long? PkId { get; set; }
        /// <summary>
        /// JobType holds a JobTypeRDTO, whose properties have private setters, so its values are
        /// fixed once it is constructed.
        /// </summary>
        public JobTypeRDTO JobType { get; set; }
        public string Direction { get; set; }
        public string DispatchGroup { get; set; }
        public string Branch { get; set; }
        public string Status { get; set; }
        public string Contact { get; set; }
        public int? ContactID { get; set; }
        public string Account { get; set; }
        public string AccountName { get; set; }
        public string Notes { get; set; }
        public string ReleaseNo { get; set; }
        public string CustomImpNumber { get; set; }
        public string JobMode { get; set; }
        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        public DateTime? ShipArrivalDate { get; set; }
        /// <summary>
        /// DG is a plain bool beside the record list; nothing here sets it from the list or checks
        /// it against the list.
        /// </summary>
        public bool DG { get; set; }
        public string BookingRef { get; set; }
        public string CustRef { get; set; }
        public string Ref1 { get; set; }
        public string Ref2 { get; set; }
        public string Ref3 { get; set; }
        public string Ref4 { get; set; }
        /// <summary>
        /// DateBooked is non-nullable and reads as DateTime.MinValue when never set, unlike the
        /// optional pickup and expected delivery dates.
        /// </summary>
        public DateTime DateBooked { get; set; }
        public DateTime? PickupDate { get; set; }
        public string TimeReady { get; set; }
        public DateTime? ExpectedDeliveryDate { get; set; }
        public List<AttributeRDTO> Attributes { get; set; }

        /// <summary>
        /// Stores the caller's list reference as given, not a copy, so later changes to that list
        /// show through GetDGRecords. Passing null replaces the empty default with null.
        /// </summary>
        public void SetDGRecord(List<DGRecordRDTO> records)
        {
            listOfDGRecords = records;
        }

        public List<DGRecordRDTO> GetDGRecords()
        {
            return listOfDGRecords;
        }

        public JobContextMedRDTO ContextMed { get; set; }
        public JobContextFreightRDTO ContextFreight { get; set; }
        public string EditLock { get; set; }

        /// <summary>
        /// The list starts empty, so GetDGRecords returns an empty list rather than null until
        /// SetDGRecord is called.
        /// </summary>
        private List<DGRecordRDTO> listOfDGRecords = new List<DGRecordRDTO>();
    }
}
