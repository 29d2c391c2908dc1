namespace DalleRel.Model.Message
{
    public enum enMessageDirection
    {
        /// <summary>
        /// MessageIn is 0 and MessageOut is 1.
        /// </summary>
        MessageIn,
        MessageOut
    }

    public enum enMessageTransportType
    { 
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default,
        HTTP,
        POP3,
        FileSystem,
        FTP,
        SFTP,
        TXTMessage
    }


    public static class ServiceBusMessageProperties
    {
        /// <summary>
        /// Names of the properties set on a service bus message.
        /// </summary>
        public const string MessageType = "MessageType";

        /// <summary>
        /// Scripted as [enMessageBodyFormat]
        /// </summary>
        public const string BodyFormat = "BodyFormat";

        /// <summary>
        /// The process that was the source of the message. 
        /// E.g. the app the user was using
        /// </summary>
        public const string Source = "Source";


        /// <summary>
        /// The user name (preferabnly EmailAddress) of the user sending the message
        /// </summary>
        public const string UserName = "UserName";


        public const string FileName = "FileName";

    }
}
