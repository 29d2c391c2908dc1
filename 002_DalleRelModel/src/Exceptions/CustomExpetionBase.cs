/*
 * Base exception that appends a JSON dump of an optional related object to Message, while
 * MessageRaw keeps only the caller's text.
 */
using Infrastructure.Helpers;
using System;

namespace DalleRel.Model.Exceptions
{
    public class CustomExpetionBase : Exception
    {
        /// <summary>
        /// MessageRaw stays null with this constructor.
        /// </summary>
        public CustomExpetionBase() { }

        public CustomExpetionBase(string message, object relatedObject = default(object)) :
            base(ToMessageWithObjectData(message, relatedObject))
        {
            MessageRaw = message;
        }
        
        public CustomExpetionBase(string message, Exception inner, object relatedObject = default(object)) :
            base(ToMessageWithObjectData(message, relatedObject), inner)
        {
            MessageRaw = message;
        }

        public string MessageRaw { get; private set; }
        
        /// <summary>
        /// With a null object the message is returned unchanged. Otherwise "Not found" becomes "Not
        /// found | Object Details: [&lt;json&gt;];", where &lt;json&gt; is the helper's
        /// serialisation of the object.
        /// </summary>
        private static string ToMessageWithObjectData(string msg, object relatedObject)
        {
            if (relatedObject != null)
                return $"{msg} | Object Details: [{JsonHelper.SerializeObjectToJson(relatedObject)}];";
            return msg;
        }
    }
}
