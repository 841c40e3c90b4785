namespace Zalvozo.Util.Logging
{
	using System;

	/// <summary>
	/// Interface defines members, that are going to be a log component
	/// </summary>
	public interface ILog
	{
		/// <summary>
		/// Gets a value indicating whether debug messages are logged
		/// </summary>
		bool IsDebugEnabled { get; }

		/// <summary>
		/// Logs a debug message
		/// </summary>
		/// <param name="message">The message</param>
		void Debug(object message);

		/// <summary>
		/// Logs a debug message with the exception
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="exception">The exception</param>
		void Debug(object message, Exception exception);

		/// <summary>
		/// Logs an info message
		/// </summary>
		/// <param name="message">The message</param>
		void Info(object message);

		/// <summary>
		/// Logs a warning
		/// </summary>
		/// <param name="message">The message</param>
		void Warn(object message);

		/// <summary>
		/// Logs an error
		/// </summary>
		/// <param name="message">The message</param>
		void Error(object message);

		/// <summary>
		/// Logs a formatted error
		/// </summary>
		/// <param name="format">The format string</param>
		/// <param name="args">The arguments of the format</param>
		void ErrorFormat(string format, params object[] args);
	}
}
