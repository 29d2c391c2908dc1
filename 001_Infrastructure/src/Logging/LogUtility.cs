using System;
using System.Text;

namespace Infrastructure.Logging
{
    public static class LogUtility
    {
        /// <summary>
        /// The exception's type, message and stack trace, followed by those of each inner exception.
        /// </summary>
        public static string BuildExceptionMessage(Exception exception)
        {
            var message = new StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current != exception)
                    message.AppendLine().Append("Inner exception: ");
                message.Append(current.GetType().FullName).Append(": ").AppendLine(current.Message);
                message.Append(current.StackTrace);
            }
            return message.ToString();
        }
    }
}
