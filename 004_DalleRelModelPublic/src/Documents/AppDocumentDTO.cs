/*
 * Adds the document content as a Base64 string to the inherited metadata.
 */
namespace Dallerel.Model.Public.Documents
{
    public class AppDocumentDTO : AppDocumentMetaDTO
    {
        public string DataBase64 { get; set; }
    }
}
