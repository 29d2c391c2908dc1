/*
 * Result of a sync call with a total, a data payload and an error text. The parameterless
 * constructor makes Data an empty list, not null.
 */
using System.Collections.Generic;

namespace DalleRel.Model.Synchronisation
{
    public class SyncResponseDTO
    {
        public SyncResponseDTO() 
        {
            Data = new List<object>();
        }

        public SyncResponseDTO(object data)
        {
            Data = data;
        }

        public int Total{ get; set; }

        public object Data { get; set; }

        public string Error { get;  set; }
    }
}
