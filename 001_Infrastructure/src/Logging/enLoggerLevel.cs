/*
 * Logging levels with fixed values; All is 0 and the default.
 */
namespace Infrastructure.Logging
{
	public enum enLoggerLevel { All = 0, Info = 1, Warn = 2, Debug = 3, Error = 4 };
}
