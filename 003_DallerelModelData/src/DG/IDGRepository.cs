/*
 * Declares DG type filtering and searching, attaching a code and class to an item, and removing a
 * record by key.
 */
using Infrastructure.Exchange;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.DG
{
    public interface IDGRepository
    {
        /// <summary>
        /// If markAttachedForItemPk is omitted, null is passed.
        /// </summary>
        Infrastructure.Exchange.FilteredResponseDTO<DGTypeRDTO> FilterTypes(FilteredRequestDTO request, long? markAttachedForItemPk = null);
        List<DGTypeRDTO> FindAll(Expression<Func<DGTypeRDTO, bool>> condition);
        void AddToItem(long JobId, int itemNo, string code, string dgClass);
        void RemoveFromItem(long pkId);
    }
}
