/*
 * Holds a single branch code string.
 */
namespace Dallerel.Model.Data.Branches
{
    public class BranchRDTO
    {
        public string BranchCode { get; set; }
    }
}
