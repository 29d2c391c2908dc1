/*
 * Pairs a nullable key with an enExtraPublicType value and an active flag.
 */
using System;

namespace Dallerel.Model.Public.Extras
{
    public class ExtrasDTO
    {
        public long? PkId { get; set; }
        public enExtraPublicType Type { get; set; }
        public bool Active { get; set; }
    }
}
