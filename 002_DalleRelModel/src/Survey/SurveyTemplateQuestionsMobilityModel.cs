/*
 * Sync model for one survey template question: text, help, template and type strings. It sits
 * beside a key-value answer option shape and an internal class with no members.
 */
using System;

namespace DalleRel.Model.Survey
{    
    public class SurveyTemplateQuestionsMobilityModel : MobilitySynchronisableModel
    {
        public string QuestionText { get; set; }
        public string QuestionHelp { get; set; }
        public string Template { get; set; }
        public string Type { get; set; }

        public SurveyTemplateQuestionsMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed,false)
        {
        }
    }

    public class SurveyTemplateQuestionAnswers
    {
        public long PkID { get; set; }
        public string Value { get; set; }
    }
    internal class SurveyQuestions
    {
    }
}
