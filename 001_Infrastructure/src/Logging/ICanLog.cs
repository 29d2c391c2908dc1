/*
 * Types that take an ILogger through SetLogger and then accept log entries of any type.
 */
namespace Infrastructure.Logging
{
	public interface ICanLog
	{
		void SetLogger(ILogger logger);
		void Log<T>(T log);
	}
}
