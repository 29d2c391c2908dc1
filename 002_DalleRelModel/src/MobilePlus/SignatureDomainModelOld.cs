/*
 * Signature capture record linked to a position and a signature ID, holding the signer name, the
 * signature data with its data type and signature type, and its creation, signing and sync times.
 */
using System;

namespace DalleRel.Model.MobilePlus
{
    public class SignatureDomainModelOld : DomainModelBase
    {
        public long id { get; set; }        
        public string TransactionID { get; set; }
        public long? PositionID { get; set; }
        public long? SignatureID { get; set; }
        public string SignerName { get; set; }
        public string SignatureData { get; set; }
        public string SignatureDataType { get; set; }
        public string SignatureType { get; set; }
        public DateTime? dtCreatedOn { get; set; }
        /// <summary>
        /// SignedOn is not nullable, unlike the other dates, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime SignedOn { get; set; }
        public DateTime? LastSyncedOn { get; set; }        
    }
}
