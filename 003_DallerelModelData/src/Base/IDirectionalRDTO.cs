/*
 * Describes a movement as two mirrored groups of properties: for each end, a nullable consignee
 * key, three address lines, a name, a postcode, a site and a depot.
 */
namespace Dallerel.Model.Data.Base
{
    public interface IDirectionalRDTO
    {
        long? FromConsigneePkId { get; set; }
        string FromAdd1 { get; set; }
        string FromAdd2 { get; set; }
        string FromAdd3 { get; set; }
        string FromName { get; set; }
        string FromPostCode { get; set; }
        string FromSite { get; set; }
        string FromDepot { get; set; }
        /// <summary>
        /// This To group mirrors the From group above, member for member.
        /// </summary>
        long? ToConsigneePkId { get; set; }
        string ToAdd1 { get; set; }
        string ToAdd2 { get; set; }
        string ToAdd3 { get; set; }
        string ToName { get; set; }
        string ToPostCode { get; set; }
        string ToSite { get; set; }
        string ToDepot { get; set; }
    }
}
