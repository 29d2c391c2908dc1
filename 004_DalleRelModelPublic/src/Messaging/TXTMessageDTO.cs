namespace DalleRel.Model.Public.Messaging
{
    /// <summary>
    /// Inbound or outbound text message; Provider picks how From, To and ProviderUserID are read.
    /// </summary>
    public class TXTMessageDTO
    {
        public string MessageID { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string MessageBody { get; set; }
        /// <summary>
        /// Links a reply to the earlier message it answers; null when the message starts a thread.
        /// </summary>
        public string ReplyToMessageID { get; set; }
        // The following fields support polymorphic message providers - e.g. SMS messages , twitter Messages 
        public string Provider { get; set; }
        /// <summary>
        /// Left empty for SMS, where To carries the number; other providers need it to reach the
        /// recipient.
        /// </summary>
        public string ProviderUserID { get; set; }//no used for SMS messages, required for other message types
    }
}
