using System.Collections.Generic;

namespace DalleRel.Model.Report
{
    /// <summary>
    /// A location within a store, holding the vehicles kept there.
    /// </summary>
    public class VehicleStoreLocationDomainModel
    {
        /// <summary>
        /// store location code
        /// </summary>
        public string LocationCode { get; set; }
        /// <summary>
        /// store location description
        /// </summary>
        public string LocDescription { get; set; }
        /// <summary>
        /// Vehicles
        /// </summary>
        public List<VehicleDomainModel> Vehicles { get; set; }
    }
}
