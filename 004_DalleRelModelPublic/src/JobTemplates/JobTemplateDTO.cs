/*
 * Holds the values stored in a job template: account, name, type strings, goods, dispatch group,
 * branch, an optional zone, and pickup and delivery points. Each point has a nullable id, a name
 * and three address lines, so a template can name a point by text alone.
 */
namespace Dallerel.Model.Public.JobTemplates
{
    public class JobTemplateDTO
    {
        public string Account { get; set; }
        public string Name { get; set; }
        public string JobType { get; set; }
        public string TemplateType { get; set; }
        public string ServiceType { get; set; }
        public string GoodsType { get; set; }
        public string GoodDesc { get; set; }
        public string DespGroup { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// Nullable, so a template can leave the zone unset.
        /// </summary>
        public int? KmZone { get; set; }
        /// <summary>
        /// Nullable id of the pickup point; PickupFrom and FromAd1 to FromAd3 hold its text.
        /// </summary>
        public long? PickupFromId { get; set; }
        public string PickupFrom { get; set; }
        public string FromAd1 { get; set; }
        public string FromAd2 { get; set; }
        public string FromAd3 { get; set; }
        /// <summary>
        /// Nullable id of the delivery point, mirroring the pickup group.
        /// </summary>
        public long? DeliverToId { get; set; }
        public string DeliverTo { get; set; }
        public string ToAd1 { get; set; }
        public string ToAd2 { get; set; }
        public string ToAd3 { get; set; }
    }
}
