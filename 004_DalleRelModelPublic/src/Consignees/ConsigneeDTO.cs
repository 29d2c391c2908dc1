/*
 * Plain data carriers for a consignee and the named locations attached to it. ConsigneeDTO nests a
 * list of LocationDTO and a ContactDTO, so one object can carry the consignee with its locations
 * and contact.
 */
using System.Collections.Generic;
using Dallerel.Model.Public.Contact;

namespace Dallerel.Model.Public.Consignees
{
    public class ConsigneeDTO
    {
        /// <summary>
        /// Nullable, so an unset key stays distinct from zero.
        /// </summary>
        public int? PkId { get; set; }
        public string Name { set; get; }
        public string Add { set; get; }
        public string Suburb { set; get; }
        public string City { set; get; }
        public string Site { set; get; }
        public string PostCode { set; get; }
        public string Country { set; get; }
        public string Notes { set; get; }
        public string Account { set; get; }
        public string DepotName { set; get; }
        /// <summary>
        /// Null unless assigned; it is not initialised here.
        /// </summary>
        public List<LocationDTO> Locations { set; get; }
        /// <summary>
        /// Set separately from ContactEntity, and nothing here keeps the two in step.
        /// </summary>
        public int? ContactID { set; get; }

        public ContactDTO ContactEntity { get; set; }

        /// <summary>
        /// Lat and Long are nullable, so a missing position reads as null rather than 0,0.
        /// </summary>
        public double? Lat { set; get; }
        public double? Long { set; get; }
    }

    public class LocationDTO
    {
        public string Name { set; get; }
        /// <summary>
        /// Typed long? here, while ConsigneeDTO.PkId is int?.
        /// </summary>
        public long? PkId { set; get; }

    }
}
