/*
 * Holds one received queue message: its body bytes and its name, user and source properties.
 */
namespace SpoolerPlus
{
    public class LabelDocument
    {
        public byte[] Body { get; set; }
        public string FileName { get; set; }
        public string UserName { get; set; }
        public string Source { get; set; }
    }

}
