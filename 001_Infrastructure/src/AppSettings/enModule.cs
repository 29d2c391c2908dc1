/*
 * Module kinds with fixed values; an unset value reads as general.
 */
namespace Infrastructure.AppSettings
{
	public enum enModule
		{
			general = 0,
			container = 1,
			vehicleStore = 2,
			scoping = 3,
			tradesman = 4,
			PPCServer = 5,
			webportal = 6,
			edi = 7,
			freight = 8
		}
}
