/*
 * Holds a category's name, description and owning account for transport.
 */
namespace Dallerel.Model.Public.Categories
{
    public class CategoryDTO
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Account { get; set; }
    }
}
