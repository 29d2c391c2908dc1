/*
 * Holds an optional job id, item number and leg number for an attachment.
 */
namespace Dallerel.Model.Public.Documents
{
    public class AttachemntDetailsDTO
    {
        public long? JobId { get; set; }
        public int? ItemNo { get; set; }
        public int? LegNo { get; set; }
    }
}
