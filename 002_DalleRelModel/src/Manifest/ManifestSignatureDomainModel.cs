/*
 * Holds a signature taken against a manifest. It records the signer, the signature payload and its
 * type labels, consignment references, the signing time and a GPS position. There is no
 * constructor, so the Consignment, ConsignmentItem and GPSPosition references start null and
 * SignedOn starts at DateTime.MinValue.
 */
using System;
using DalleRel.Model.Gps;


namespace DalleRel.Model.Manifest
{
    public class ManifestSignatureDomainModel : DomainModelBase
    {
        public long UID { get; set; }
        public string SignerName { get; set; }
        public string SignatureData { get; set; }
        public string SignatureDataType { get; set; }
        public string SignatureType { get; set; }
        public int itemNo { get; set; }
        public string ConsNote { get; set; }
        public string Consignor { get; set; }
        public string Consignee { get; set; }
        public string Account { get; set; }
        public DateTime SignedOn { get; set; }

        public ConsignmentDomainModel Consignment { get; set; }
        public ConsignmentItemDomainModel ConsignmentItem { get; set; }
        public GPSPositionDomainModel GPSPosition { get; set; }
    }
}
