/*
 * Defines the two sides of a file's packet header. PacketsMetadataMobilityModel is the
 * synchronised shape: a GUID, file name and search reference, type, format and encoding, a deleted
 * flag, a packet total and a direction. PacketsMetadataDM is built from it once, in its
 * constructor, and then exposes read-only values. It flips the direction to the opposite one and
 * copies CreatedBy and LastUpdatedBy into its base.
 */
using System;

namespace DalleRel.Model.Packet
{
    // this is the first class passed across the synchronisation process
    // it contains the key information regarding the file contained within the packets
    // it does not contain any of the packets which follow

    public class PacketsMetadataMobilityModel : MobilitySynchronisableModel
    {
        public PacketsMetadataMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed,true){ }
        public Guid UUID { get; set; }        
        public string FileName { get; set; }
        public string FileAdditionalData { get; set; }
        public string FileSearchRef { get; set; }
        public enFileType FileType { get; set; }
        public enFileFormat FileFormat { get; set; }
        public enFileEncodeType FileEncodeType { get; set; }
        public bool Deleted { get; set; }
        public int PacketsTotal { get; set; }
        public enPacketDirectionType PacketsDirection { get; set; }
    }


    /// <summary>
    /// FileSearchRef and Deleted are not carried over from the mobility model, so they are lost in
    /// this domain copy.
    /// </summary>
    public class PacketsMetadataDM : DomainModelBase
    {
        private string _uuid;
        private string _fileName;
        private string _fileAdditionalData;
        private enFileType _fileType;
        private enFileFormat _fileFormat;
        private enFileEncodeType _fileEncodeType;        
        private int _packetsTotal;
        private enPacketDirectionType _packetDirection;

        public PacketsMetadataDM(PacketsMetadataMobilityModel mobilityMeta)
        {
            // Guid.ToString() gives the 36-character hyphenated form, so UUID is kept as text here
            // rather than as a Guid.
            _uuid = mobilityMeta.UUID.ToString();
            _fileName = mobilityMeta.FileName;
            _fileType = mobilityMeta.FileType;
            _fileFormat = mobilityMeta.FileFormat;
            _fileEncodeType = mobilityMeta.FileEncodeType;
            _fileAdditionalData = mobilityMeta.FileAdditionalData;
            _packetsTotal = mobilityMeta.PacketsTotal;
            // This must run in the constructor because _packetDirection has no setter. Afterwards
            // the stored direction is always the opposite of the incoming one.
            ReverseDirection(mobilityMeta.PacketsDirection);
            // The audit names come from the mobility model's base properties, so they are copied
            // as strings and not recomputed.
            CreatedBy = mobilityMeta.CreatedBy;
            LastUpdatedBy = mobilityMeta.LastUpdatedBy;
        }

       

        public string UUID { get { return _uuid; } }
        public string FileName { get { return _fileName; } }
        public string FileAdditionalData { get { return _fileAdditionalData; } }
        public enFileType FileType { get { return _fileType; } }
        public enFileFormat FileFormat { get { return _fileFormat; } }
        public enFileEncodeType FileEncodeType { get { return _fileEncodeType; } }        
        public int PacketsTotal { get { return _packetsTotal; } }
        public enPacketDirectionType PacketDirection { get { return _packetDirection; } }

        
        /// <summary>
        /// Only In is tested: In becomes Out, and every other value, including Out, becomes In. For
        /// example, a header received with PacketsDirection In is stored with PacketDirection Out.
        /// </summary>
        private void ReverseDirection(enPacketDirectionType externalDirection)
        {
            if (externalDirection == enPacketDirectionType.In)
            {
                _packetDirection = enPacketDirectionType.Out;
                return;
            }
            _packetDirection = enPacketDirectionType.In;
        }
       

    }
}
