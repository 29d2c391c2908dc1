/*
 * Bundles an item id, a token, an EWS URL string and a list of attachment details for one service
 * request.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Public.Documents
{
    public class OutlookAttachmentServiceRequestDTO
    {
        public long ItemId { get; set; }   
        public string Token { get; set; }    
        public string EwsUrl { get; set; }    
        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public List<OutlookAtacchemntDertailsDTO> Attachments { get; set; }
    }
}
