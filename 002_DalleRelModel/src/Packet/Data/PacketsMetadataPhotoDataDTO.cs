/*
 * Adds photo width and height to the parent reference, redeclares PkID and adds TransactionId
 * beside the inherited TransactionID.
 */
using DalleRel.Model.MobilePlus;

namespace DalleRel.Model.Packet.Data
{
    public class PacketsMetadataPhotoDataDTO : MobilityParentRefDTO
    {
        public int width { get; set; }
        public int height { get; set; }        
        public string TransactionId { get; set; }
        /// <summary>
        /// The new keyword hides the base PkID, so code that sees this object as a
        /// MobilityParentRefDTO reads a separate, unset property.
        /// </summary>
        public new long? PkID { get; set; }
    }
}
