/*
 * Carries a sub-status value, the list of leg keys it applies to, and a mode.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Public.Legs
{
    public class LegSubStatusUpdateRequestDTO
    {
        public enum enMode
        {
            /// <summary>
            /// As the first member, To is the value Mode holds when the request leaves it unset.
            /// </summary>
            To = 0,
            From = 1
        }

        public int SubStatusValue { get; set; }
        public List<long> PkIds { get; set; }
        public enMode Mode { get; set; }
    }
}
