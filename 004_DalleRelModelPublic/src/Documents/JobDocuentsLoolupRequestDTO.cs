/*
 * Names a job and, optionally, an item and leg number for a document lookup.
 */
using Dallerel.Model.Public.Documents;

namespace Dallerel.Model.Public.Documents
{
    public class JobDocuentsLoolupRequestDTO
    {
        public long JobId { get; set; }
        public int? ItemNo { get; set; }
        public int? LegNo { get; set; }
    }
}
