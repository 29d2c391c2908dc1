/*
 * Holds one configuration value, addressed by a Group and Key pair.
 */
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.Config
{
    public class ConfigRDTO
    {

        public string Group { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    
    }
}
