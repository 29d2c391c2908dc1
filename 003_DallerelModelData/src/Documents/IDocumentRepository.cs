/*
 * Declares attaching a document to a job, loading one by id, listing metadata for a job, and
 * listing categories.
 */
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Documents
{
    public interface IDocumentRepository
    {
        long AttachToJob(long JobId,int? ItemNo, DocumentRDTO document, int? legNo = null);
        DocumentRDTO LoadAttachedToJob(long docId);
        /// <summary>
        /// If they are omitted, restrictToItemNo and restrictTouser pass null, and both include
        /// flags pass false.
        /// </summary>
        List<DocumentMetadtaRDTO> FindAllAttachedToJob(long jobId, int? restrictToItemNo = null, String restrictTouser = null, bool includeInternal = false, bool includeDeleted = false);
        List<DocumentCategoryRDTO> GetAllCategories();
    }
}
