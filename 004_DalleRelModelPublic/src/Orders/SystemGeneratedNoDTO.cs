/*
 * Holds a generated number as a prefix and a code, and renders them as one string.
 */
namespace Dallerel.Model.Public.Orders
{
    public class SystemGeneratedNoDTO
    {
        public string Prefix { get; set; }
        public string Code { get; set; }

        public SystemGeneratedNoDTO() { }

        /// <summary>
        /// Takes code first and prefix second, the reverse of the property order above.
        /// </summary>
        public SystemGeneratedNoDTO (string code, string prefix)
        {
            this.Prefix = prefix;
            this.Code = code;
        }

        public override string ToString()
        {
            // Concatenation treats null as empty, so prefix "J" with code "100" gives "J100", and
            // both null give "".
            return Prefix + Code;
        }
    }
}
