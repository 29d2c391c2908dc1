namespace Infrastructure.Mobility.Enums
{
	/// <summary>
	/// The kind of key that identifies a mobility model's records.
	/// </summary>
	public enum ModelUidType
	{
		Guid,
		Integer
	}
}
