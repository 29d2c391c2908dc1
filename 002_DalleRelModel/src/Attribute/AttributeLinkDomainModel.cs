using Infrastructure.Traceability;
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// To be used to model the actual relationship data between RDTO and the main AttributeDM entity
    /// </summary>
    public class AttributeLinkDomainModel  : DomainModelBase, IAttribute
    {
        /// <summary>
        /// The value and type are fixed once built, because the setters are private.
        /// </summary>
        public AttributeLinkDomainModel(enAttributeType type, string value)
        {
            Value = value;
            AttributeType = type;
        }

        #region Attributes & Properties

        public string Value { get; private set; }

        public enAttributeType AttributeType { get; private set; }

        #endregion
    }

}//end of ns
