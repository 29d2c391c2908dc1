/*
 * Pairs a nullable key with an enDatesType value and an active flag.
 */
using System;

namespace Dallerel.Model.Public.Dates
{
    public class DatesDTO
    {
        public long? PkId { get; set; }
        public enDatesType Type { get; set; }
        public bool Active { get; set; }
    }
}
