namespace Dallerel.Model.Data.Documents
{
    /// <summary>
    /// A document without its content, as listed for a job.
    /// </summary>
    public class DocumentMetadtaRDTO
    {
    }
}
