/*
 * Holds the labels that name each EDI interface format. Each label is a format name followed by
 * its version in parentheses, such as "APC(v1.0)" or "EXPEDIENT(v2.0)", and the casing of the name
 * differs between entries.
 */
namespace Dallerel.Model.EDI
{
    public static class EDIInterfaces
    {
        /// <summary>
        /// These are const fields, so their values are copied into each assembly that uses them at
        /// compile time, and changing one means rebuilding those assemblies.
        /// </summary>
        public const string APC_1_0 = "APC(v1.0)";

        public const string Expedient_2_0 = "EXPEDIENT(v2.0)";

        public const string AXIMA_1_0 = "AXIMA(v1.0)";

        public const string Yusen_1_0 = "YUSEN(v1.0)";

        public const string GEODIS_1_0 = "GEODIS(v1.0)";

        public const string Hemisphere_1_0 = "HEMISPHERE(v1.0)";

        /// <summary>
        /// EDI email inputs format (vehicle get email input)
        /// </summary>
        public const string EMD_2_0 = "EMD(v2.0)";

        /// <summary>
        /// For CoDA data
        /// </summary>
        public const string Coda_1_0 = "Coda(v1.0)";

        public const string Robinson_1_0 = "ROBINSON(v1.0)";

        public const string Maersk_1_0 = "MAERSK(v1.0)";
    }
}
