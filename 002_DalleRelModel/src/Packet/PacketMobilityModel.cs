/*
 * Sync model for one packet: its data string, its packet number and the metadata UUID that ties it
 * to its header. Unlike the metadata model, it passes 1 and true to the base instead of the shared
 * sync constant.
 */
using System;

namespace DalleRel.Model.Packet
{    
    public class PacketMobilityModel : MobilitySynchronisableModel
    {
        
        public PacketMobilityModel() : base(1,true){ }
        public Guid MetadataUUID { get; set; }       
        public string Data { get; set; }
        public int PacketNumber { get; set; }

    }
   
}
