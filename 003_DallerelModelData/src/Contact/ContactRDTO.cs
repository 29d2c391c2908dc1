using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data
{
    /// <summary>
    /// A contact kept per account; PkId is null until it has been stored.
    /// </summary>
    public class ContactRDTO : TraceableRDTO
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
