/*
 * Read-only domain copy of one received packet. The constructor copies the transaction ID,
 * metadata UUID, packet number and data from a PacketMobilityModel, and no setters exist
 * afterwards.
 */
using System;

namespace DalleRel.Model.Packet
{
    public class PacketDM : DomainModelBase
    {

        private long _id;
        private string _uuid;
        private string _data;
        private Guid _metadataUUID;       
        private int _packetNumber; 

        public PacketDM(PacketMobilityModel mobilityPacket)
        {
            // Id stays 0 and has no setter, so the object never carries a stored key.
            _id = 0;  // on purpose
            // The mobility packet's TransactionID is exposed here as UUID.
            _uuid = mobilityPacket.TransactionID;
            _metadataUUID = mobilityPacket.MetadataUUID;
            _packetNumber = mobilityPacket.PacketNumber;
            _data = mobilityPacket.Data;       

        }

        
        public long Id { get {return _id; } }
        public Guid MetadataUUID { get { return _metadataUUID; } }   
        public string Data { get { return _data; } }
        public string UUID { get { return _uuid; } }

        public int PacketNumber { get { return _packetNumber; } }
    }
}
