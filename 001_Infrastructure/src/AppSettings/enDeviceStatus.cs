/*
 * Device work states with fixed values; an unset value reads as _New.
 */
namespace Infrastructure.AppSettings
{
	public enum enDeviceStatus { _New = 0, _Viewed = 1, _WIP = 2, _Done = 3, _Revoke = 4, _Delete = 5 }
}
