/*
 * Pairs a category Name with its FiledName string.
 */
namespace Dallerel.Model.Data.Category
{    
    public class CategoryRDTO
    {
        public string Name { get; set; }
        public string FiledName { get; set; }
    }
}
