/*
 * Holds a document category's nullable key, name and description.
 */
namespace Dallerel.Model.Public.Documents
{
    public class DocumentCategoryDTO
    {
        public long? PkId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
