using DalleRel.Model.Geography;

namespace DalleRel.Model.Geography
{
    /// <summary>
    /// For indicating something that has geolocation (e.g. store, consignee, shippment etc.)
    /// </summary>
    public interface IGPSLocation
    {
        /// <summary>
        /// Not nullable, unlike the coordinates on ConsigneeDM.
        /// </summary>
        double Latitude { get; }
        double Longitude { get; }
    }
}
