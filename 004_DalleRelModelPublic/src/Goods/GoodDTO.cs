/*
 * Holds a good's id, name and description.
 */
namespace Dallerel.Model.Public.Goods
{
    public class GoodDTO
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
