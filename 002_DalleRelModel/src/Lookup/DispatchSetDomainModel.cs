/*
 * Holds a dispatch set by its name together with its fleet and branch code.
 */
namespace DalleRel.Model.Lookup
{
    using System.Linq;

    public class DispatchSetDomainModel : DomainModelBase
    {
        public string SetName { get; set; }
        public string Fleet { get; set; }
        public string BranchCode { get; set; }
    }
}
