/*
 * Declares finding default values by From, To, an integer MessageType and a Uri.
 */
using System;

namespace Dallerel.Model.Data.EDISettings
{
    public interface IEDISubscriptionDefaultValuesRepository
    {
        EDISubscriptionDefaultValuesRDTO Find(string From, string To, int MessageType, string Uri);
    }
}
