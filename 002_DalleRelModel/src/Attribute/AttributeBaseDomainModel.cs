using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Attribute
{
    public class AttributeBaseDomainModel : DomainModelBase, IAttribute
    {
        /// <summary>
        /// Subclasses set only the type, and PkId stays 0 until it is set.
        /// </summary>
        protected AttributeBaseDomainModel(enAttributeType type) { AttributeType = type; }

        /// <summary>
        /// Used for rebuilding from an existing source
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        public AttributeBaseDomainModel(enAttributeType type, int id)
        {
            AttributeType = type;
            PkId = id;
        }

        /// <summary>
        /// Used for mapping purposes.  Not important for rebuilding
        /// </summary>
        #region attribute & Properties

        public int PkId { get; set; }

        #endregion

        /// <summary>
        /// Fixed at construction.
        /// </summary>
        public enAttributeType AttributeType { get; private set; }
    }
}
