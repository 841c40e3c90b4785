namespace Zalvozo.Util.Logging
{
	using System;

	/// <summary>
	/// Interface defines members, that are going to be a log manager
	/// </summary>
	public interface ILogManager
	{
		/// <summary>
		/// configures the logger
		/// </summary>
		void Configure();

		/// <summary>
		/// Create the log component
		/// </summary>
		/// <param name="type">The type</param>
		/// <returns>Log component assotiated with Type</returns>
		ILog GetLogger(Type type);

		/// <summary>
		/// Gets the Log component assotiates with a name
		/// </summary>
		/// <param name="loggerName">the logger name</param>
		/// <returns>The Log component</returns>
		ILog GetLogger(string loggerName);
	}
}
