/*
 * Declares messaging operations: marking a message as an error, as processed or as being
 * processed, adding, finding by app, type and reference, picking the next one to process, and
 * fetching by key.
 */
using Infrastructure.Exchange;
using Infrastructure.Traceability;
using System;

namespace Dallerel.Model.Data.Messages
{
    public interface IMessagingServiceRepository
    {
        void MarkMessageAsError(Int64 msgPkId, String msg,ITraceable trace);
        void MarkAsProcessed(long msgPkId, ITraceable trace);
        void MarkAsBeingProcessed(long msgPkId, string processIdentity);
        void Add(MessagingServiceMessageRDTO newMessage);
        MessagingServiceMessageRDTO Find(string targetApp, string messageTypes,string RefNo1);
        MessagingServiceMessageRDTO FindNextToProcess(string targetApp, params string[] messageTypes);
        MessagingServiceMessageRDTO GetMessage(long msgPkId);
    }
}
