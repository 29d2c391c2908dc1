/*
 * Holds one configuration entry as a value addressed by a group and a key.
 */
using System.Linq;

namespace DalleRel.Model.Lookup
{
    public class ConfigurationDomainModel : DomainModelBase
    {
        public string ConfigGroup { get; set; }
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
    }
}
