namespace Dallerel.Model.Public.Contact
{
    /// <summary>
    /// Contact details of an account; PkId is null for a contact not yet stored.
    /// </summary>
    public class ContactDTO
    {
        public int? PkId { get; set; }
        public string Account { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
    }
}
