/*
 * Four plain data carriers for messaging with no behaviour: a message with its payload, sender,
 * receiver, dates and transport settings; an attachment; a report request; and a queue name paired
 * with its connection string.
 */
using System;

namespace DalleRel.Model.Message
{
    public class PublicMessageDM
    {
        //POP3
        public string User { get; set; }
        public string Password { get; set; }
        public string POP3ConnectionString { get; set; }

        //ServiceBus
        public string SBConnectionString { get; set; }
        public string QueueName { get; set; }

        public string Data { get; set; }
        /// <summary>
        /// The payload can be held as text in Data or as bytes in DataRow.
        /// </summary>
        public byte[] DataRow { get; set; }

        public enMessageType MessageType { get; set; }
        public enMessageTransportType TransportType { get; set; }

        public string From { get; set; }
        public string FromEmailAddress { get; set; }
        public string To { get; set; }

        public string Name { get; set; }
        public bool IsAttachment { get; set; }
        public string Encoding { get; set; }

        public DateTime? DateSent { get; set; }
        public DateTime? DateReceived { get; set; }
        public DateTime? DateProcessed { get; set; }

        public long DataSize { get; set; }
        public bool IsBlobbed { get; set; }
        /// <summary>
        /// SBQueueName is a second queue name field, separate from QueueName above.
        /// </summary>
        public string SBQueueName { get; set; }
    }

    public class PublicAttachment
    {
        public string Name { get; set; }
        public string Data { get; set; }
        public string EncodingType { get; set; }
    }

    public class ReportRequestMessageDM
    {
        public string ReportName { get; set; }
        public string Account { get; set; }
        public string Consignee { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? EffectiveDate { get; set; }
    }

    public class ServiceBusQueueConnectionInfoDM
    {
        public string QueueName { get; set; }
        public string ConnectionString { get; set; }
    }
}
