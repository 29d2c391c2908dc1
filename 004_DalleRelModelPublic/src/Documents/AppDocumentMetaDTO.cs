/*
 * Carries a document's descriptive fields (name, file name, format, size, version, type name) and
 * a nullable PkId.
 */
namespace Dallerel.Model.Public.Documents
{
    /// <summary>
    /// Document details without the content.
    /// </summary>
    public class AppDocumentMetaDTO
    {
        public long? PkId { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public string Format { get; set; }
        public double Size { get; set; }
        public string Version { get; set; }
        public string TypeName { get; set; }
    }
}
