namespace DalleRel.Model.Public.Messaging
{
    /// <summary>
    /// Delivery status update for an earlier text message, matched back to it by MessageID.
    /// </summary>
    public class TXTMessageStatusDTO
    {
        public string MessageID { get; set; } // messageId of the TXT message that was tested 
        public string From { get; set; }// not going to be used
        public string To { get; set; }
        /// <summary>
        /// Free-form code string; its meaning depends on Provider, so compare it only within one
        /// provider.
        /// </summary>
        public string StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ReplyToMessageID { get; set; }// message that triggered the system message
        // The following fields support polymorphic message providers - e.g. SMS messages , twitter Messages 
        public string Provider { get; set; }
        public string ProviderUserID { get; set; }//no used for SMS messages, required for other message types
        /// <summary>
        /// A bool defaults to false, so a sender that leaves it unset still produces false here;
        /// only an explicit true reliably marks the last update.
        /// </summary>
        public bool MessageFinalized { get; set; }//When this is not sent, clients are assuming thta this last update is also the final update.

    }
}
