/*
 * Holds one leg's key, its place in a job as job, item and leg numbers, an optional sequence,
 * measures, status and assigned resources.
 */
namespace Dallerel.Model.Public.Legs
{
    public class LegDTO
    {
        public long PkId { get; set; }
        /// <summary>
        /// JobID, ItemNo and LegNo locate the leg within its job, apart from PkId.
        /// </summary>
        public long JobID { get; set; }
        public int ItemNo { get; set; }
        public int LegNo { get; set; }
        /// <summary>
        /// Nullable, so a leg can have no sequence set.
        /// </summary>
        public int? Seq { get; set; }
        public string MftRef { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public string Status { get; set; }
        public string Fleet { get; set; }
        public string Driver { get; set; }
        public string Trailer { get; set; }
    }
}
