/*
 * Resource number with an optional default position id and message, plus TraceableRDTO's members.
 */
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.Resource
{
    public class ResourceRDTO : TraceableRDTO
    {
        public string Number { get; set; }
        public long? DefaultPositionPkId { get; set; }
        public string DefaultPositionMessage { get; set; }
    }
}
