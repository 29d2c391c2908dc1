/*
 * Holds an agent name and a flag marking whether that agent is a shipping line.
 */
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class AgentDomainModel : DomainModelBase
    {
        public string Agent { get; set; }
        public bool ShippingLine { get; set; }
    }
}
