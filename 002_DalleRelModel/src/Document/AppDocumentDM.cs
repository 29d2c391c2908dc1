/*
 * A document held in memory as raw bytes, which ToDTO turns into a transfer object carrying the
 * bytes as Base64.
 */
using System;
using Infrastructure.Helpers;
using Dallerel.Model.Public.Documents;

namespace DalleRel.Model.Document
{
    public class AppDocumentDM : DomainModelBase
    {
        public AppDocumentDM() { }

        /// <summary>
        /// The name is used for both Name and FileName, and Size is the byte count (for example,
        /// 2048 bytes gives Size 2048). Version starts at "1.0", and the output-format enum is
        /// stored as its int value. A null data argument throws on data.Length.
        /// </summary>
        public AppDocumentDM(string name, byte[] data, Label.enLabelOutputFormat type)
        {
            Name = name;
            Data = data;
            FileName = name;
            Size = data.Length;
            Version = "1.0";
            Type = (int)type;
        }
        public string Name { get; set; }

        public string FileName { get; set; }

        public string Format { get; set; }

        public double Size { get; set; }

        public byte[] Data { get; set; }

        public string Version { get; set; }
                
        public int Type { get; set; }

        public string TypeName { get; set; }
        
        /// <summary>
        /// Copies the descriptive fields and the base PkId, and encodes Data through the helper.
        /// Type is not copied.
        /// </summary>
        public AppDocumentDTO ToDTO()
        {
            return new AppDocumentDTO
            {
                PkId = this.PkId,
                Name = this.Name,
                FileName = this.FileName,
                Format = this.Format,
                Size = this.Size,
                Version = this.Version,
                TypeName = this.TypeName,
                DataBase64 = ConversionHelper.ToBase64String(Data)
            };
        }
    }
}
