/*
 * Lists domains with explicit values 0 to 37. Four members carry a System.ComponentModel
 * Description attribute holding a display name, which code reading DescriptionAttribute by
 * reflection can show instead of the member name. NPT is 0 here but 1 in enDBAccount, so shared
 * names do not share numbers.
 */
using System.ComponentModel;

namespace Infrastructure.AppSettings
{
	public enum enDomain
	{
		NPT = 0,
			AST = 1,
			Valnelia = 2,
			PeltaDex = 3,
			Central = 4,
			Midlands = 5,
			CH = 6,
			Selrarix = 7,
			RMD = 8,
			DorneDex = 9,
			RendaFen = 10,
			Solrenex = 11,
			Taylor = 12,
			Nortevan = 13,
			CalriVan = 14,
			Aldenia = 15,
			PririFen = 16,
			Reliance = 17,
			Mimezo = 18,
			Velnovo = 19,
			GTS = 20,
			SH = 21,
			SOC = 22,
			Prestige = 23,
			MiteDor = 24,
			Pririnix = 25,
			[Description("Northwind Haulage")] 
			Cardinal = 26,
			Walker = 27,
			Leader = 28,
			DemoSP01 = 29,
			DemoSP02 = 30,
			DemoSP03 = 31,
			PrilaBex = 32,
			CallaTor = 33,
			Galrotro = 34,
			[Description("Contoso Partners")]
			UnitedGroup = 35,
			[Description("Fabrikam Carriers")]
			TIL = 36,
			[Description("Tailspin Freight")]
			Tordalor = 37
	}
}
