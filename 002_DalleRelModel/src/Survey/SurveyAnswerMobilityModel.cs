/*
 * Sync model for one survey answer, keyed by category and question IDs. It links to its survey
 * either by the nullable SurveyID or by the SurveyLocalLink string.
 */
namespace DalleRel.Model.Survey
{
    public class SurveyAnswerMobilityModel : MobilitySynchronisableModel
    {
        public long CategoryID { get; set; }
        public long QuestionID { get; set; }
        public long? SurveyID { get; set; }
        public string SurveyLocalLink { get; set; }
        public string AnswerData { get; set; }
        public SurveyAnswerMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed,false)
        {
        }
    }
}
