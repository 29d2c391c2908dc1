/*
 * Extends a document with the job key and optional item and leg keys and numbers.
 */
namespace Dallerel.Model.Public.Documents
{
    public class AppDocumentJobAttachmentRequestDTO : AppDocumentDTO
    {
        public long JobPkId { get; set; }
        /// <summary>
        /// Item and leg may be given by key or by number; both forms are nullable.
        /// </summary>
        public long? ItemPkId { get; set; }
        public int? ItemNo { get; set; }
        public long? LegPkId { get; set; }
        public int? LegNo { get; set; }
    }
}
