/*
 * Describes one leg of a consignment item: the leg type, required date, depots, status with its
 * colour and result notes, sender and receiver addresses, a damage flag, a signature reference, a
 * sequence and the last sync time. The fields are plain properties with no checks between them.
 */
using System;

namespace DalleRel.Model.MobilePlus
{
    public class ConsignmentItemLegsDomainModel : DomainModelBase
    {
        public long id { get; set; }
        public string TransactionID { get; set; }
        public long ConsignmentItemID { get; set; }
        /// <summary>
        /// ConsignmentItemID is required but ConsignmentItemLegID is nullable, so a row can carry
        /// an item with no leg ID.
        /// </summary>
        public long? ConsignmentItemLegID { get; set; }
        public string  MftNo { get; set; }
        public string LegType { get; set; }
        public DateTime? RequiredDate { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string Status { get; set; }
        public string StatusColorCode { get; set; }
        public string StatusResult { get; set; }
        public string StatusResultNotes { get; set; }
        public string FromName { get; set; }
        public string FromAddress1 { get; set; }
        public string FromAddress2 { get; set; }
        public string FromAddress3 { get; set; }
        public string ToName { get; set; }
        public string ToAddress1 { get; set; }
        public string ToAddress2 { get; set; }
        public string ToAddress3 { get; set; }
        /// <summary>
        /// The nullable bool gives three states: damaged, not damaged, or not recorded.
        /// </summary>
        public bool? IsDamaged { get; set; }
        /// <summary>
        /// The signature can be referenced by a numeric ID, by a GUID string, or by both.
        /// </summary>
        public int? SignatureID { get; set; }
        public string SignatureGUID { get; set; }
        public short? Sequence { get; set; }
        public DateTime? LastSyncedOn { get; set; }
    }
}
