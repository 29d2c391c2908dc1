using System.Collections.Generic;

namespace DalleRel.Model.Report
{
    /// <summary>
    /// A store and its locations, the top of the store, location and vehicle tree.
    /// </summary>
    public class VehicleStoreDomainModel
    {
        /// <summary>
        /// store code
        /// </summary>
        public string StoreCode { get; set; }
        /// <summary>
        /// store description
        /// </summary>
        public string StoreDescription { get; set; }
        /// <summary>
        /// store phone number
        /// </summary>
        public string StorePhoneNo { get; set; }
        /// <summary>
        /// store locations
        /// </summary>
        public List<VehicleStoreLocationDomainModel> StoreLocations { get; set; }
    }
}
