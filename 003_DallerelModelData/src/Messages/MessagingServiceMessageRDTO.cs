using System;

namespace Dallerel.Model.Data.Messages
{
    /// <summary>
    /// A queued message for a target app. Its fields are generic slots whose meaning is set by the
    /// message type.
    /// </summary>
    public class MessagingServiceMessageRDTO
    {
        public enum enMessageDirection { Incoming = 0 }

        public long? PkId { get; set; }
        public short Direction { get; set; }
        public string TargetApp { get; set; }
        public string MessageType { get; set; }
        public string RefNo1 { get; set; }
        public string RefNo2 { get; set; }
        public long? Integer1 { get; set; }
        public string String1 { get; set; }
        public string String2 { get; set; }
        public string String3 { get; set; }
        public string String4 { get; set; }
        public string String5 { get; set; }
        public string String6 { get; set; }
        public DateTime DateTime1 { get; set; }
        public string InsertedBy { get; set; }
        public DateTime InsertedDateTime { get; set; }
    }
}
