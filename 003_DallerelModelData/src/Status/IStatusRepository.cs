/*
 * Declares status lookups by name or status type, listing with optional flags, and paged
 * mobility-allowed statuses.
 */
using System.Collections.Generic;
using Dallerel.Model.Data._Base;

namespace Dallerel.Model.Data.Status
{
    public interface IStatusRepository
    {
        StatusRDTO Get(string statusName);
        StatusRDTO GetByStatysType(enStatusType statusType);
        StatusRDTO FindByStatysType(enStatusType statusType);
        /// <summary>
        /// This params overload takes any number of types and returns a list.
        /// </summary>
        List<StatusRDTO> GetByStatysType(params enStatusType[] statusTypes);
        List<StatusRDTO> FindAll(bool?isDone = null,bool? isItemActive = null,bool? isDispatched = null);
        PagedResponce<StatusRDTO> FindMobilityAllowedStatuses(int skip, int take);
    }
}
