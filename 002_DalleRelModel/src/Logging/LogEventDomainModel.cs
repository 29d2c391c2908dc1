namespace DalleRel.Model.Logging
{
    using System;

    /// <summary>
    /// Log event whose identity may be a Guid, an integer or free text, chosen by IdType.
    /// </summary>
    public class LogEventDomainModel : DomainModelBase
    {
        /// <summary>
        /// Id property that represent identity of the data store instance that
        /// encapsulates this domain model
        /// Note: This can be guid id property or integer for example or any other
        /// reference type
        /// </summary>
        public string Id
        {
            get
            {
                // The getter follows IdType. For guid or number, the value given to the setter is
                // ignored and the typed property is returned instead.
                switch (this.IdType)
                {
                    case enLoggingIdType.guid:
                        return this.IdAsGuid.ToString();
                    case enLoggingIdType.number:
                        return this.IdAsInteger.ToString();
                    default:
                        return this._Id;
                }
            }
            set
            {
                this._Id = value;
            }
        }
        /// <summary>
        /// Starts as an empty string, so any other id type returns empty until a value is set.
        /// </summary>
        private string _Id = string.Empty;

        /// <summary>
        /// Id property that represent global unique identifier
        /// </summary>
        public Guid IdAsGuid { get; set; }

        /// <summary>
        /// Id property that represents integer based unique identifier
        /// </summary>
        public int IdAsInteger { get; set; }

        public enLoggingIdType IdType { get; set; }

        public DateTime LogDate { get; set; }

        public enLoggingProvider LoggerProviderName { get; set; }

        /// <summary>
        /// Component/Library, that encapsulate this log event
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Machine name
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Type of the log (Event, Exception, Debug, Other)
        /// </summary>
        public string Type { get; set; }

        public enLoggingLevel Level { get; set; }

        public string Message { get; set; }

        public string StackTrace { get; set; }

        public string AllXml { get; set; }

    }
}
