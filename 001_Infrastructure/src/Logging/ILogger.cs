using System;

namespace Infrastructure.Logging
{
	/// <summary>
	/// Logging contract with one generic entry point and level methods; Error accepts a message, an
	/// exception or both.
	/// </summary>
	public interface ILogger
	{
		void Log<T>(T log);
		void Info(string message);
		void Warn(string message);
		void Debug(string message);
		void Error(string message, Exception ex);
		void Error(string message);
		void Error(Exception ex);
	}
}
