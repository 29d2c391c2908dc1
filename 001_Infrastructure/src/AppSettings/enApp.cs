/*
 * Identifies the application kind by fixed numeric values, with 7 unused; AppMsg's
 * NoWebAccessMessage prints the member name itself.
 */
namespace Infrastructure.AppSettings
{
	public enum enApp
		{
			FlexiJob_Main = 1,
			FlexiJob_MELLANEX = 2,
			FreightPlus_Main = 3,
			FreightPlus_Courier = 4,
			JobPlus_Main = 5,
			JobPlus_Med = 6,
			StorPlus = 8,
			Web_Logging = 9,
			Web_Profile = 10,
			Web_API = 11,
			Web_Geospatial = 12,
			LabelPlus = 13,
			MobilePlus = 14,
			One = 15,
			TailLift = 16,
			WebPortal = 17
		}
}
