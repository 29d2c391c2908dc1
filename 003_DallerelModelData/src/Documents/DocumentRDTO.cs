/*
 * Adds the raw byte content to the fields of DocumentMetadtaRDTO.
 */
using System;

namespace Dallerel.Model.Data.Documents
{
    public class DocumentRDTO : DocumentMetadtaRDTO
    {
        public Byte[] Data { get; set; }
    }
}
