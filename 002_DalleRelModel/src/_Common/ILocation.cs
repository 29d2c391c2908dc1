/*
 * A read-only location with an optional key, a name, one address line, suburb, city, site code and
 * postal code.
 */
namespace DalleRel.Model._Common
{
    public
        interface ILocation
    {
        long? PkId { get; }

        string Name { get; }

        string Ad1 { get; }

        string Suburb { get; }

        string City { get; }

        string SiteCode { get; }

        string PostalCode { get; }
    }
}
