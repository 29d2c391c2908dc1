/*
 * Product grade row keyed by PkId and ProductId. Its quantity figures are nullable decimals, so
 * null marks a figure that was not supplied, as distinct from 0.
 */
using System;

namespace Dallerel.Model.Public.Store
{
    public class ProdGradeFilterableDTO
    {
        public long PkId { get; set; }
        public long ProductId { get; set; }
        public string GradeName { get; set; }
        public string Grade { get; set; }
        public DateTime? UseByDate { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Packs { get; set; }
        public decimal? Pallets { get; set; }
        public decimal? Cubic { get; set; }
        public string PreferrefLocation { get; set; }
    }
}
