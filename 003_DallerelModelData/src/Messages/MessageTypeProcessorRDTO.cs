/*
 * Links one message type to the processor URL, ticker id and service that handle it, with an
 * Active flag; the constructor sets all five properties, and each stays settable afterwards.
 */
namespace Dallerel.Model.Data.Messages
{
    public class MessageTypeProcessorRDTO
    {
        public string MessageType { get; set; }
        public string ProcessorURL { get; set; }
        public string TickerID { get; set; }
        public string ServiceName { get; set; }
        public bool Active { get; set; }

        public MessageTypeProcessorRDTO(string messageType, string URL, string tickerID, string serviceName, bool active)
        {
            MessageType = messageType;
            ProcessorURL = URL;
            TickerID = tickerID;
            ServiceName = serviceName;
            Active = active;
        }
    }
}
