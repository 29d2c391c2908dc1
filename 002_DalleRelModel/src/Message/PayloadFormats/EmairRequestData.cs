/*
 * A value type holding five strings: a reference, email, name, phone and notes.
 */
namespace DalleRel.Model.Message.PayloadFormats
{
    public struct EmairRequestData
    {
        public string Reference;
        public string Email;
        public string Name;
        public string Phone;
        public string Notes;
    }
}
