/*
 * Mobility model for destination lanes, registered under the name DestLane to sync only from
 * server to device with Guid identifiers.
 */
namespace DalleRel.Model.Lookup
{
    using Infrastructure.Mobility.Enums;
    using Infrastructure.Mobility.Models;
    using System;
    using System.Linq;
    /// <summary>
    /// DestLane mobility model
    /// </summary>
    [MobilityModel("DestLane", MobleSyncDirections.ToDevice,ModelUidType.Guid)]
    public class DestinationLaneMobilityModel : MobilitySynchronisableModel
    {
        public string Dest { get; set; }
        public string CODE { get; set; } 

        /// <summary>
        /// The parameterless constructor tags the model with the MobilePlus application value
        /// passed to the base class.
        /// </summary>
        public DestinationLaneMobilityModel() : base((int)Infrastructure.AppSettings.enApp.MobilePlus) { }
    }
}
