/*
 * Holds a dispatch mode name with its long key.
 */
namespace Dallerel.Model.Data.DispatchMode
{
    public class DispatchModeRDTO
    {
        public string Name { get; set; }
        public long PkId { get; set; }
    }
}
