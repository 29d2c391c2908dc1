using System.Collections.Generic;

namespace Dallerel.Model.Data.Security
{
    public class SecurityStateRDTO
    {
        public string Account { get; set; }
        /// <summary>
        /// A null list means no job type security applies.
        /// </summary>
        public List<SecurityRecordRDTO> JobTypes { get; set; } // null means NO security
        /// <summary>
        /// An empty list means maximum security, so empty and null mean opposite things.
        /// </summary>
        public List<SecurityRecordRDTO> Goods { get; set; } // new array()/new List()/[ ] means Max security
    }

    public class SecurityRecordRDTO
    {
        /// <summary>
        /// When every record has Exl false, the records are treated as exclusive.
        /// </summary>
        public bool Exl { get; set; } // ForAll(s => s.Exl == false) meaning Exlusive records
        public long Id { get; set; } // PkId
    }
}
