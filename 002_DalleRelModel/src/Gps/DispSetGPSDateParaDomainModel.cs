/*
 * Parameters holding dispatch set names and a GPS date kept as text.
 */
namespace DalleRel.Model.Gps
{
    public class DispSetGPSDateParaDomainModel:DomainModelBase
    {
        public string[] DispatchSetNames { get; set; }

        public string GPSDate { get; set; }
    }
}
