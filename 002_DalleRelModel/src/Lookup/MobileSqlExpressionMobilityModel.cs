namespace DalleRel.Model.Lookup
{
    using Infrastructure.Mobility.Enums;
    using Infrastructure.Mobility.Models;
    using System;
    using System.Linq;
    /// <summary>
    /// Expression mobility model
    /// </summary>
    [MobilityModel("MobileSqlExpression", MobleSyncDirections.ToDevice,ModelUidType.Guid)]
    public class MobileSqlExpressionMobilityModel : MobilitySynchronisableModel
    {
        /// <summary>
        /// Unique key that will uniquely identify expression on mobility device by its key
        /// </summary>
        public string Key { get; set; }
        
        /// <summary>
        /// Entity that this expression belongs to
        /// </summary>
        public string Entity { get; set; }
        
        /// <summary>
        /// Expression in sql query
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// Sent only to the device and keyed by Guid. The device looks an expression up by Key, so
        /// each Key has to stay unique on the device.
        /// </summary>
        public MobileSqlExpressionMobilityModel() : base((int)Infrastructure.AppSettings.enApp.MobilePlus) { }
    }
}
