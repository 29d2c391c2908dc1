/*
 * Holds a consignee's address, contact, account and coordinate data, with a parameterless
 * constructor and a copy constructor that copies only some of the fields.
 */
using Dallerel.Model.Data.Base;
using System.Collections.Generic;
namespace Dallerel.Model.Data.Consignee
{
    public class ConsigneeRDTO : TraceableRDTO
    {
        public int? PkId { get; set; }
        public string Name { get; set; }
        public string Add { get; set; }
        public string Suburb { get; set; }
        public string City { get; set; }
        public string Site { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public string Notes { get; set; }
        public string Account { get; set; }
        public string DepotName { get; set; }
        /// <summary>
        /// The copy constructor copies this by reference, so the original and the copy share one
        /// list.
        /// </summary>
        public List<LocationRDTO> Locations { get; set; }
        public string RateAs { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Contact { get; set; }        
        public int? ContactID { get; set; }
        public ContactRDTO ContactEntity { get; set; }
        public  string Email { get; set; }
        public double? Lat { get; set; }
        public double? Long { get; set; }
        public string SiteCode { get; set; }
        public ConsigneeRDTO()
        {
            
        }

        /// <summary>
        /// Copies only the key, name, address, suburb, city, notes, account, depot name, locations
        /// and coordinates. Site, postcode, country, rate, phone, mobile, contact fields, email and
        /// site code keep their defaults, and inherited members are not set here. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public ConsigneeRDTO(ConsigneeRDTO consignee)
        {
            PkId = consignee.PkId;
            Name = consignee.Name;
            Add = consignee.Add;
            Suburb = consignee.Suburb;
            City = consignee.City;            
            Notes = consignee.Notes;
            Account = consignee.Account;
            DepotName = consignee.DepotName;
            Locations = consignee.Locations;
            Lat = consignee.Lat;
            Long = consignee.Long;
        }

    }
}
