/*
 * A plain set of vehicle store properties, all strings including Kilometer and StockPeriod. It has
 * no constructor logic or checks, so any property may be null.
 */
namespace DalleRel.Model.Store
{
    public class VehicleStoreDomainModel
    {
		#region Properties(Public)

        public string UnitID { get; set; }

        public string VINNO { get; set; }

        public string RegNo { get; set; }

        public string Kilometer { get; set; }

        public string FleetNo { get; set; }

        public string DriverName { get; set; }

        public string LocationCode { get; set; }

        public string StoreCode { get; set; }

        public string StockPeriod { get; set; }

        public string Comments { get; set; }

		#endregion Properties(Public)
    }
}
