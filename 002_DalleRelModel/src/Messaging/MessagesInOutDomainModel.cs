/*
 * Carries one message record: a direction value, routing and reference fields, the body, audit
 * details for insertion and processing, a deletion flag, generic typed slots and an optional file
 * payload. Every member is an auto-property with no logic, so callers or the shared base class do
 * any defaulting or validation. A record can be built and stored before it is processed, because
 * the processing time is nullable and the processed flag starts as false.
 */
using System;

namespace DalleRel.Model.Messaging
{
    public class MessagesInOutDomainModel : DomainModelBase
    {
        public long UniqueID { get; set; }
        /// <summary>
        /// Direction is a raw short with no range check, so any value up to the short limits can be
        /// stored.
        /// </summary>
        public short Direction { get; set; }
        public string MessageType { get; set; }
        public string TargetApp { get; set; }
        public string RefNo1 { get; set; }
        public string RefNo2 { get; set; }
        public string FleetNo { get; set; }
        public string MessageBody { get; set; }
        public DateTime InsertedDateTime { get; set; }
        public string InsertedBy { get; set; }
        public string InsertedRemarks { get; set; }
        public bool Processed { get; set; }
        public DateTime? ProcessedDateTime { get; set; }
        public string ProcessedBy { get; set; }
        public string ProcessedRemarks { get; set; }
        public string Attachments { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Ten string slots, five nullable long slots, five nullable decimal slots and five
        /// nullable date slots serve as generic storage. The "Double" slots hold decimal values,
        /// not double.
        /// </summary>
        public string String1 { get; set; }
        public string String2 { get; set; }
        public string String3 { get; set; }
        public string String4 { get; set; }
        public string String5 { get; set; }
        public string String6 { get; set; }
        public string String7 { get; set; }
        public string String8 { get; set; }
        public string String9 { get; set; }
        public string String10 { get; set; }
        public long? Integer1 { get; set; }
        public long? Integer2 { get; set; }
        public long? Integer3 { get; set; }
        public long? Integer4 { get; set; }
        public long? Integer5 { get; set; }
        public decimal? Double1 { get; set; }
        public decimal? Double2 { get; set; }
        public decimal? Double3 { get; set; }
        public decimal? Double4 { get; set; }
        public decimal? Double5 { get; set; }
        public DateTime? DateTime1 { get; set; }
        public DateTime? DateTime2 { get; set; }
        public DateTime? DateTime3 { get; set; }
        public DateTime? DateTime4 { get; set; }
        public DateTime? DateTime5 { get; set; }
        /// <summary>
        /// The file name, type and raw bytes travel together; FILE_DATA is a plain byte array and
        /// is null unless set.
        /// </summary>
        public string FILE_NAME { get; set; }
        public string FILE_TYPE { get; set; }
        public byte[] FILE_DATA { get; set; }
        public string MessageData { get; set; }
    }
   }
