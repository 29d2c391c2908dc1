/*
 * Carries the page number and page size for one paged request.
 */
namespace DalleRel.Model.Manifest
{
    public class PageItem
    {
        public int page { get; set; }
        public int pageSize { get; set; }
    }
}
