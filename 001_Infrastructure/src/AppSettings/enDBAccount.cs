/*
 * Lists database accounts with explicit contiguous values 0 to 42. Several names also appear in
 * enDomain but with different numbers (NPT is 1 here and 0 there), so a numeric cast between the
 * two does not keep the name.
 */
namespace Infrastructure.AppSettings
{
	public enum enDBAccount
	{
		DalleRel = 0,
			NPT = 1,
			AST = 2,
			Valnelia = 3,
			PeltaDex = 4,
			Central = 5,
			Midlands = 6,
			CH = 7,
			Selrarix = 8,
			RMD = 9,
			DorneDex = 10,
			RendaFen = 11,
			Solrenex = 12,
			Taylor = 13,
			Nortevan = 14,
			CalriVan = 15,
			Aldenia = 16,
			PririFen = 17,
			Reliance = 18,
			Mimezo = 19,
			Velnovo = 20,
			GTS = 21,
			SHAkld = 22,
			SHNorth = 23,
			SHCentral = 24,
			SHSouth = 25,
			SOCCHCH = 26,
			SOCWgnt = 27,
			PrestigeCont1 = 28,
			PrestigeCont2 = 29,
			MiteDor = 30,
			Pririnix = 31,
			Leader = 32,
			Cardinal = 33,
			RenlaVan = 34,
			Walker = 35,
			DemoSP01 = 36,
			DemoSP02 = 37,
			DemoSP03 = 38,
			PrilaBex = 39,
			Galrotro = 40,
			TIL = 41,
			Tordalor = 42
	}
}
