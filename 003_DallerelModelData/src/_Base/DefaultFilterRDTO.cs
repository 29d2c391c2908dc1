/*
 * Holds one string Value and nothing else.
 */
namespace Dallerel.Model.Data._Base
{
    public class DefaultFilterRDTO
    {
        public string Value { get; set; }
    }
}
