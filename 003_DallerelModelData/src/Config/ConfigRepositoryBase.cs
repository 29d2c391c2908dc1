/*
 * Looks up one configuration entry over a query that a derived class must assign to _defaultQ
 * before Find runs.
 */
using Dallerel.Model.Data.Config;
using System.Linq;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Config
{
    public class ConfigRepositoryBase : IConfigRepository
    {
        protected IQueryable<ConfigRDTO> _defaultQ;

        public ConfigRDTO Find(string group, string name)
        {
            // Returns null when nothing matches both group and key, and otherwise the first match
            // in query order.
            return _defaultQ.Where(c => c.Group == group && c.Key == name).FirstOrDefault();
        }
    }
}
