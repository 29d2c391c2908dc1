/*
 * Survey job data holding only a leg ID.
 */
namespace DalleRel.Model.Survey.JobPlus
{
    public class SurveyJobData
    {
        public long LegID { get; set; }
    }
}
