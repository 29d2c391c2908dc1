/*
 * Regular expression pattern constants for label prefixes, vehicle identifiers and plates, and
 * internal leg references.
 */
namespace Infrastructure.Validation
{
	public static class RegExValidationStrings
	{
		//JobItemLabels
		public const string DallerelJobItemLabelv1 = @"^SPJobItemLabelv1\|";
		public const string DallerelJobItemLabelv2 = @"^SPJobItemLabelv2\|";

		//VIN
		public const string VIN = @"[A-HJ-PR-Z1-9]{1}[0134-689A-PR-Z]{1}[A-Z0-9]{11}\d{4}";
		public const string VIN_Short = @"^\d{6}$";
		/// <summary>
		/// Same pattern as VIN but anchored, so the whole input must be these 17 characters; VIN
		/// itself can match inside longer text.
		/// </summary>
		public const string VIN_Exact = @"^[A-HJ-PR-Z1-9]{1}[0134-689A-PR-Z]{1}[A-Z0-9]{11}\d{4}$";

		//NZ NumberPlate
		public const string NZNumberPlate_Exact = @"^[A-Z0-9a-z]{1,6}$";

		//NZ Rego+VIN Label
		public const string NZRegoLabel = @"^[A-Z0-9]{1,6}[A-HJ-PR-Z1-9]{1}[0134-689A-PR-Z]{1}[A-Z0-9]{11}\d{4}";

		//Internal LegIdentifier
		public const string DallerelInternalLeg = @"\b\d{1,9}-\d{1,4}-\d{1,4}\b$";
	}
}
