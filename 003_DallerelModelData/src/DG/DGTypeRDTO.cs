/*
 * Describes a DG type by its code, description and class, with an IsAttached flag.
 */
namespace Dallerel.Model.Data.DG
{
    public class DGTypeRDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
        public bool IsAttached { get; set; }        
    }
}
