/*
 * Holds only a subcontractor's name, with no id or other detail.
 */
namespace Dallerel.Model.Data.SubContractors
{
    public class SubContractorRDTO
    {
        public string Name { get; set; }
    }
}
