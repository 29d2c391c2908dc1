/*
 * Resource identified by a number, with an optional default position key and message. It can be
 * built empty, from raw values, or from a ResourceRDTO.
 */
using Dallerel.Model.Data.Resource;

namespace DalleRel.Model.Resource
{
    public class ResourceDomainModel : DomainModelBase
    {
        public ResourceDomainModel() { }
        /// <summary>
        /// Chains to the value constructor, so a DTO and raw values fill the object the same way.
        /// </summary>
        public ResourceDomainModel(ResourceRDTO dbData) : this(dbData.Number,dbData.DefaultPositionPkId, dbData.DefaultPositionMessage) { }
        public ResourceDomainModel(string number, long? dlPkId = null, string dlMsg = null)
        {
            ResourceID = number;
            DefaultPositionPkId = dlPkId;
            DefaultPositionMessage = dlMsg;
        }



        public string ResourceID { get; set; }
        public long? DefaultPositionPkId { get; set; }
        public string DefaultPositionMessage { get; set; }
        public bool HasDefaultPosition
        {
            get
            {
                // Only the key decides the result: a PkId of 0 still gives true, and a message
                // without a key still gives false.
                if (!DefaultPositionPkId.HasValue) {
                    return false;
                }
                return true;
            }
        }
    }
}
