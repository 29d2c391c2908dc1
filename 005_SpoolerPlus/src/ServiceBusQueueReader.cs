using Microsoft.ServiceBus;
using Microsoft.ServiceBus.Messaging;
using System;
using System.Collections.Generic;
using System.Net;

namespace SpoolerPlus
{
    using NLog;
    using System.IO;
    using DalleRel.Model.Message;

    /// <summary>
    /// Reads label messages from one Service Bus queue, one message per call.
    /// </summary>
    public class ServiceBusQueueReader
    {
        private Logger _currentClassLogger = LogManager.GetCurrentClassLogger();
        CrossThreadMessagePoster _UIMessenger;

        /// <summary>
        /// Turns on TLS 1.2 and TLS 1.3 for the process before any client is created.
        /// </summary>
        static ServiceBusQueueReader() { ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12; }// Obsolete method workaround (https://github.com/Azure/azure-sdk-for-net/issues/31042)

        QueueClient _client;

        public ServiceBusQueueReader(string queueName, string connectionString, bool httpMode, CrossThreadMessagePoster UIMessenger)
        {
            // Cache params
            _UIMessenger = UIMessenger;

            // Situations where http connectivity (port 80) is warranted
            if (httpMode)
            {
                string LogMessage = "Http connectivity is on (using port 80)";
                _currentClassLogger.Log(LogLevel.Info, LogMessage);
                _UIMessenger.Post(CrossThreadMessageType.Info, LogMessage);
                // This sets a process-wide static, so it affects every Service Bus client in the
                // process.
                ServiceBusEnvironment.SystemConnectivity.Mode = ConnectivityMode.Http;
            }

            // Initialise Queue client
            _client = QueueClient.CreateFromConnectionString(connectionString, queueName, ReceiveMode.ReceiveAndDelete);



            // Indicative Method Code Examples here:https://docs.microsoft.com/en-gb/previous-versions/azure/service-bus/service-bus-dotnet-get-started-with-queues
        }
        /// <summary>
        /// Returns null when no message arrives within 100 ms. Messages are received with
        /// ReceiveAndDelete, so one that throws below is already gone from the queue and is not
        /// retried.
        /// </summary>
        public LabelDocument FetchLatestMessage()
        {
            LabelDocument rtn = null;

            // Receive the next message 
            BrokeredMessage m = _client.Receive(TimeSpan.FromMilliseconds(100));
            if (m != null)
            {
                // Successful read
                rtn = new LabelDocument();

                // Set the FileName
                rtn.FileName = MessagePropertyOrDefault(m, "FileName", "DalleRelDocument");
                // Each cast in MessagePropertyOrDefault throws if a property is present but is not
                // a string.
                rtn.UserName = MessagePropertyOrDefault(m, "UserName", "Unknown");
                rtn.Source = MessagePropertyOrDefault(m, "Source", "Unknown");

                string bodyFormat = MessagePropertyOrDefault(m, "BodyFormat", "Unknown");
                string LogMessage = "Received: [" + rtn.FileName + "] User=[" + rtn.UserName + "] Src=[" + rtn.Source + "] Format=[" + bodyFormat + "]";
                _currentClassLogger.Log(LogLevel.Info, LogMessage);
                _UIMessenger.Post(CrossThreadMessageType.Info, LogMessage);

                // The identity checks come after the log line, so rejected messages still show up
                // in the status log.
                if (!IsADalleRelPrintLabelMessage(m))
                {
                    throw new InvalidOperationException("Wasn't a Dallerel Print_Label message. Message not cached.");
                }
                else if (bodyFormat != enServiceBusMessageBodyFormat.PNGFile.ToString())
                {
                    throw new InvalidOperationException("Message was expected to have a PNGFile BodyFormat, but didn't. Message not cached.");
                }
                else
                {
                    // Reads the whole body into a block sized to the stream's length, one Read
                    // after another until it is full or the stream ends. This assumes the stream
                    // reports its length.
                    using (Stream msgStream = m.GetBody<Stream>())
                    {
                        byte[] bytes;
                        bytes = new byte[msgStream.Length];
                        int read = 0, last;
                        while (read < bytes.Length && (last = msgStream.Read(bytes, read, bytes.Length - read)) > 0)
                        {
                            read += last;
                        }
                        rtn.Body = bytes;
                    };
                }
            }
            return rtn;
        }

        /// <summary>
        /// True only when the MessageType property, as text, equals the Print_Label enum name.
        /// </summary>
        private bool IsADalleRelPrintLabelMessage(BrokeredMessage message)
        {
            // Is it a DalleRel Queue check: Message type of 2000
            bool rtn = false;
            if (message.Properties.ContainsKey("MessageType"))
            {
                if (message.Properties["MessageType"].ToString() == enMessageType.Print_Label.ToString())
                {
                    rtn = true;
                }
            }
            return rtn;
        }
        /// <summary>
        /// Does a direct cast with no conversion, so a property of some other type throws
        /// InvalidCastException.
        /// </summary>
        private T MessagePropertyOrDefault<T>(BrokeredMessage msg, string propertyKey, T defaultValue)
        {
            // Return a Property if it exists, or the defaultValue provided if not
            T rtn = defaultValue;
            if (msg.Properties.ContainsKey(propertyKey))
            {
                rtn = (T)msg.Properties[propertyKey];
            }

            return rtn;
        }

    }
}
