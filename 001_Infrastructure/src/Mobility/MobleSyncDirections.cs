namespace Infrastructure.Mobility.Enums
{
	/// <summary>
	/// The way a mobility model's records travel when devices synchronise.
	/// </summary>
	public enum MobleSyncDirections
	{
		ToDevice
	}
}
