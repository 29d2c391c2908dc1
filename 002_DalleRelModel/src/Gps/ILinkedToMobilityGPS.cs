/*
 * Gives a GPS position's optional stored ID and its local link text.
 */
namespace DalleRel.Model.Gps
{
    public interface ILinkedToMobilityGPS
    {
        long? GPSPositionID { get; }
        string GPSPositionLocalLink { get; }
    }
}
