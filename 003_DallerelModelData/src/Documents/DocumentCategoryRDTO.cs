/*
 * Holds a document category's optional key, name and description.
 */
namespace Dallerel.Model.Data.Documents
{
    public class DocumentCategoryRDTO
    {
        public long? PkId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
