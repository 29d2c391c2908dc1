/*
 * Read-only pairing of a resource with its GPS position, both fixed at construction. Neither
 * argument is checked, so either may be null.
 */
using DalleRel.Model.Resource;

namespace DalleRel.Model.Gps
{
    public class ResourceLocationDomainModel
    {
        public ResourceLocationDomainModel(ResourceDomainModel resource, GpsDomainModel position)
        {
            Resource = resource;
            Position = position;
        }


        public ResourceDomainModel Resource { get; private set; }

        /// <summary>
        /// Resource location
        /// </summary>
        public GpsDomainModel Position { get; private set; }

    }
}
