using System.Reflection;

namespace DalleRel.Model.Geography
{
    /// <summary>
    /// Locations that are scope to be a default where unpredictable Geocode has to be rendered.
    /// </summary>
    public static class GeospatialDefaultLocations
    {
        /// <summary>
        /// This is Lat -36.62324321 this is Lon 175.09254456
        /// </summary>
        public static LocationDM Auckland
        {
            // Returns a new instance on every read, so a caller that changes it does not alter the
            // default.
            get
            {
                return new LocationDM()
                {
                    Latitude = -36.62324321,
                    Longitude = 175.09254456
                };
            }
        }

        /// <summary>
        /// Checks the supplied position is part of the default position list.
        /// 
        /// In some scenarios we are retuning default positions and we need this method
        /// to determine which position are just mock up.
        /// </summary>
        public static bool IsDefault( double Latitude, double Longitude)
        {
            // Every public static property of this class is treated as a default location. A new
            // property must therefore return a LocationDM.
            foreach (var property in typeof(GeospatialDefaultLocations).GetProperties(BindingFlags.Static | BindingFlags.Public))
            {
                var valueOf = property.GetValue(null) as LocationDM;
                if (valueOf.Longitude == Longitude && valueOf.Latitude==Latitude)
                    return true;
            }

            return false;
        }
    }
}
