/*
 * Priority entry holding a long ID, a value, a text and a status, all as plain properties.
 */
namespace DalleRel.Model.Priorities.DomainModels
{
    public class TORMERENPriorityDM
    {
        public long ID { get; set; }
        public string Value { get; set; }
        public string Text { get; set; }
        public string Status { get; set; }
    }
}
