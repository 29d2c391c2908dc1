/*
 * Transfer shape for a document attached to a job item, with its type, data text and file name.
 */
namespace DalleRel.Model.Document
{
    public class JobDocumentDTO
    {
        public long JobID { get; set; }
        public int ItemNo { get; set; }
        public string DocType { get; set; }
        public string DocData { get; set; }        
        public string DocFileName { get; set; }
    }
}
