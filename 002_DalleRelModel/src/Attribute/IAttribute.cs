using Dallerel.Model.Data.Attribute;

namespace DalleRel.Model.Attribute
{
    /// <summary>
    /// To be used to indicate the type of each Attribute when generically handling attributes
    /// e.g. transfering them from one domaint model to another (e.g. ConsignerItemDM to JobItemDM), preserving the traceability context
    /// </summary>
    public interface IAttribute
    {
        /// <summary>
        /// Read-only here, so handlers can read the type but not change it.
        /// </summary>
        enAttributeType AttributeType { get; }
    }
}
