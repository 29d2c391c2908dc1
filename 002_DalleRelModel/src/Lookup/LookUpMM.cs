namespace DalleRel.Model.Lookup
{
    using Infrastructure.Mobility.Enums;
    using Infrastructure.Mobility.Models;
    using System;
    using System.Linq;
    /// <summary>
    /// Lookup mobility model
    /// </summary>
    [MobilityModel("LookUp", Infrastructure.Mobility.Enums.MobleSyncDirections.ToDevice, ModelUidType.Guid)]
    public class LookUpMM : MobilitySynchronisableModel
    {
        /// <summary>
        /// Return in serialized json format but deserialized in dynamic type . Data is none standardised and 
        /// is unknow if this is json format or just string and when is deserialized we will know for sure.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Lookups are sent only to the device, keyed by Guid, and belong to the mobility app.
        /// </summary>
        public LookUpMM() : base((int)Infrastructure.AppSettings.enApp.MobilePlus) { }
    }
}
