/*
 * Holds a job type's id, name and direction string.
 */
namespace Dallerel.Model.Public.JobTypes
{
    public class JobTypeDTO
    {
        public long Id { get; set; }
        public string JobType { get; set; }
        public string Direction { get; set; }
    }
}
