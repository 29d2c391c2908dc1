using System.ComponentModel.DataAnnotations;

namespace Dallerel.Model.Data.JobType
{
    /// <summary>
    /// Read-only job type: every property has a private setter, so values are fixed by the
    /// constructor.
    /// </summary>
    public class JobTypeRDTO
    {
        public long Id { get; private set; }
        /// <summary>
        /// Name, not Id, carries the key attribute, so entity keying and validation match job types
        /// by name.
        /// </summary>
        [Key]
        public string Name { get; private set; }
        public string Format { get; private set; }
        public string Direction { get; private set; }

        public JobTypeRDTO(long id, string name, string format, string direction)
        {
            this.Id = id;
            this.Name = name;
            this.Format = format;
            this.Direction = direction;
        }

        /// <summary>
        /// A type known by name only, with no format or direction.
        /// </summary>
        public JobTypeRDTO(long id, string name) : this(id, name, null, null)
        {
        }

        /// <summary>
        /// Format is stored as a string; this enum gives the numeric codes 0 to 2 but nothing here
        /// converts between the two.
        /// </summary>
        public enum FormatType { General = 0, Consignment = 1, BookingRequest = 2 }

    }
}
