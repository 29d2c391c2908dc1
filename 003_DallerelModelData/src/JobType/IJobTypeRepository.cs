/*
 * Declares finding a job type by name, and listing job types either all together or by format.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.JobType
{
    public interface IJobTypeRepository
    {
        JobTypeRDTO FindByName(string jobTypeName);
        List<JobTypeRDTO> GetAll();
        List<JobTypeRDTO> GetAllByFormat(string format);
    }
}
