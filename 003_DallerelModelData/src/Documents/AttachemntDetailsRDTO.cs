/*
 * Holds an optional job id, item number and leg number for an attachment.
 */
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Documents
{
    public class AttachemntDetailsRDTO
    {
        public long? JobId { get; set; }
        public int? ItemNo { get; set; }
        public int? LegNo { get; set; }
    }
}
