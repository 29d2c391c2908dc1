using System.Linq;

namespace DalleRel.Model.Lookup
{
    /// <summary>
    /// Expression domain model
    /// </summary>
    public class MobileSqlExpressionDomainModel : DomainModelBase
    {
        /// <summary>
        /// Unique identifier for expression on mobile
        /// </summary>
        public long ID { get; set; }
        
        /// <summary>
        /// Unique key that will uniquely identify expression on mobility device by its key
        /// </summary>
        public string Key { get; set; }
        
        /// <summary>
        /// Entity that this expression belongs to
        /// </summary>
        public string Entity { get; set; }
        
        /// <summary>
        /// Expression in sql query
        /// </summary>
        public string Expression { get; set; }
        
        /// <summary>
        /// Description of the expression
        /// </summary>
        public string Description { get; set; }
        
    }
}
