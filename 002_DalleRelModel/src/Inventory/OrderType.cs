/*
 * Inward and outward order kinds with implicit numbers starting at zero.
 */
namespace DalleRel.Model.Inventory
{
    public enum OrderType
    {
        InwardFromSupplier,
        InwardFromManufactory,
        OutwardToManufactory,
        OutwardToConsignee,
        InwardInternal,
        OutwardVB6,
    }
}
