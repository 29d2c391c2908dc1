/*
 * Declares listing services, with activeOnly defaulting to true.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Service
{
    public interface IServiceRepository
    {
        List<ServiceRDTO> GetAll(bool activeOnly = true);
    }
}
