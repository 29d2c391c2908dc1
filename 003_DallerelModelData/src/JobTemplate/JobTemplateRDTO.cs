/*
 * Stores the preset values of a job template: account, name and types, dispatch group, branch and
 * an optional zone number, then a pickup block and a delivery block, each with an optional key, a
 * name and three address lines.
 */
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.JobTemplate
{
    public class JobTemplateRDTO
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
        /// KmZone is nullable, so a template may leave the zone unset rather than storing 0.
        /// </summary>
        public int? KmZone { get; set; }

        public long? PickupFromId { get; set; }
        public string PickupFrom { get; set; }
        public string FromAd1 { get; set; }
        public string FromAd2 { get; set; }
        public string FromAd3 { get; set; }

        public long? DeliverToId { get; set; }
        public string DeliverTo { get; set; }
        public string ToAd1 { get; set; }
        public string ToAd2 { get; set; }
        public string ToAd3 { get; set; }
    }
}
