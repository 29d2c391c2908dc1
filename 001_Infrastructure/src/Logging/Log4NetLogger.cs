/*
 * Static facade over one log4net logger, where each method forwards to it at the level of its
 * name. Error(Exception) and Fatal(Exception) first turn the exception into text through
 * LogUtility.BuildExceptionMessage, while Error(Exception, string) hands the exception object
 * itself to log4net.
 */
using log4net;
using System;
using System.Reflection;

namespace Infrastructure.Logging
{
    public class Log4NetLogger
    {
        /// <summary>
        /// Created once when the class is first used; GetCurrentMethod().DeclaringType is
        /// Log4NetLogger, so every entry carries this class's logger name whoever the caller is.
        /// </summary>
        static ILog _logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void Info(string message)
        {
            _logger.Info(message);
        }

        public static void Warn(string message)
        {
            _logger.Warn(message);
        }

        public static void Debug(string message)
        {
            _logger.Debug(message);
        }

        public static void Error(string message)
        {
            _logger.Error(message);
        }

        public static void Error(Exception x)
        {
            Error(LogUtility.BuildExceptionMessage(x));
        }

        public static void Error(Exception x, string message)
        {
            _logger.Error(message, x);
        }

        public static void Fatal(string message)
        {
            _logger.Fatal(message);
        }

        public static void Fatal(Exception x)
        {
            Fatal(LogUtility.BuildExceptionMessage(x));
        }
    }
}
