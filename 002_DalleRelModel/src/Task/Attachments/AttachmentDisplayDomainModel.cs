/*
 * Holds one attachment for display: its IDs, stock code and description, the document as text and
 * as raw bytes, its names, category, uploader, type and date.
 */
#region References

using System;
using System.Threading.Tasks;

#endregion

namespace DalleRel.Model.Task.Attachments
{
    public class AttachmentDisplayDomainModel
    {
        public Int64 AttId { get; set; }
        public String JobId { get; set; }
        public Nullable<Int64> ItemNo { get; set; }
        public String StockCode { get; set; }
        public String CodeDescription { get; set; }
        public String DocData { get; set; }
        public String DocumnetName { get; set; }
        public String OriginalName { get; set; }
        public String Category { get; set; }
        public String Uplodedby { get; set; }
        public String DocType { get; set; }
        /// <summary>
        /// DocDataRow holds bytes, while DocData holds a string; nothing here converts between
        /// them.
        /// </summary>
        public Byte[] DocDataRow { get; set; }
        public DateTime Date { get; set; }
    }
}
