/*
 * A read-only view of both ends of a movement. It gives optional consignor and consignee keys,
 * then for each end a name, three address lines, suburb, post code, site and depot.
 */
namespace DalleRel.Model._Common
{
    public
        interface IDirection
    {
        long? ConsignorPkId { get; }

        long? ConsigneePkId { get; }

        string FromName { get; }
        string FromAdd1 { get; }
        string FromAdd2 { get; }
        string FromAdd3 { get; }
        string FromSuburb { get; }

        string FromPostCode { get; }

        string FromSite { get; }

        string FromDepot { get; }

        string ToName { get; }
        string ToAdd1 { get; }
        string ToAdd2 { get; }
        string ToAdd3 { get; }

        string ToSuburb { get; }

        string ToPostCode { get; }

        string ToSite { get; }

        string ToDepot { get; }
    }
}
