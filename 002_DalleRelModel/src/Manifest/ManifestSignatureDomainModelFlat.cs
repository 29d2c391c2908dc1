/*
 * A flat row for one signature: who signed, the signature data and its types, the item number, and
 * the consignment details it relates to, with non-nullable SignedOn and CreatedOn.
 */
using System;

namespace DalleRel.Model.Manifest
{
    public class ManifestSignatureDomainModelFlat
    {
        public long UID { get; set; }
        public string SignerName { get; set; }
        public string SignatureData { get; set; }
        public string SignatureDataType { get; set; }
        public string SignatureType { get; set; }
        public int? itemNo { get; set; }
        public string ConsNote { get; set; }
        public string Consignor { get; set; }
        public string Consignee { get; set; }
        public string Account { get; set; }
        public DateTime SignedOn { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
    }
}
