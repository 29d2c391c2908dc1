/*
 * Wraps a single string value used as a default filter.
 */
namespace Dallerel.Model.Public.Common
{
    public class DefaultFilterDTO
    {
        public string Value { get; set; }
    }
}
