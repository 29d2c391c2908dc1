/*
 * Carries one manifest row for the portal listing and is built by
 * ManifestDomainModel.ToDTOForFilteredResponse.
 */
using System;

namespace DalleRel.Model.Manifest
{
    public class ManifestPortalDTO
    {
        public ManifestPortalDTO(long pkId, string mftNo, string fromDepot, string toDepot, string carrier, string delyAgent, string driver,
            string notes, string run, decimal revenue, bool closed, decimal? weight, decimal? cubic, decimal? qty)
        {
            PkId = pkId;
            FromDepot = fromDepot;
            ToDepot = toDepot;
            MftNo = mftNo;
            Carrier = carrier;
            DelyAgent = delyAgent;
            Driver = driver;
            Notes = notes;
            // Weight and cubic turn null into 0 and are then rounded to two places, so after
            // construction they are never null while Qty may be. Math.Round on decimal uses
            // banker's rounding by default: 1.125 becomes 1.12 and 1.135 becomes 1.14.
            Weight = Math.Round(weight.GetValueOrDefault(), 2);
            Cubic = Math.Round(cubic.GetValueOrDefault(), 2);
            Qty = qty;
            Run = run;
            Revenue = revenue;
            Closed = closed;
        }

        public long PkId { get; set; }
        public string FromDepot { get; set; }
        public string ToDepot { get; set; }
        public string MftNo { get; set; }
        public string Carrier { get; set; }
        public string DelyAgent { get; set; }
        public string Driver { get; set; }
        public string Notes { get; set; }
        public string Run { get; set; }
        public decimal Revenue { get; set; }
        public bool Closed { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Qty { get; set; }
    }
}
