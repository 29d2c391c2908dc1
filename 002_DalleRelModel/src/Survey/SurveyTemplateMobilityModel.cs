/*
 * Survey template sync model with header and categories held as strings. It sits beside typed
 * shapes for a template category, with its sequence, name, page and expand flags, and for an
 * ordered question reference made of a QuestionID and a Seq.
 */
using System.Collections.Generic;

namespace DalleRel.Model.Survey
{
    public class SurveyTemplateMobilityModel : MobilitySynchronisableModel
    {
        public string Header { get; set; }
        public string Categories { get; set; }
        public SurveyTemplateMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed,false)
        {
        }
    }

    public class SurveyTemplateCategoryMobility
    {
        public long CategoryID { get; set; }
        public int Sequence { get; set; }
        public string Name { get; set; }
        public bool Page { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsExpandable { get; set; }
        public List<MobilityQuestionReference> QuestionsReference { get; set; }
    }

    public class MobilityQuestionReference
    {
        public long QuestionID { get; set; }
        public int Seq { get; set; }        
    }
  
   
}
