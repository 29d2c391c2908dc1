/*
 * Declares listing processor entries for a message type string.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Messages
{
    public interface IMessageTypeProcessorRepository
    {
        List<MessageTypeProcessorRDTO> Find(string MessageType);
    }
}
