/*
 * A single EDI partner whose value 0 is also the default.
 */
namespace Infrastructure.AppSettings
{
	public enum enEDIPartner
	{
		ERoad = 0
	}
}
