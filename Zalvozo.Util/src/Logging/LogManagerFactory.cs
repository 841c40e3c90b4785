namespace Zalvozo.Util.Logging
{
	using System;

	/// <summary>
	/// Gives the log manager of the application
	/// </summary>
	public static class LogManagerFactory
	{
		private static readonly ILogManager logManager = new Log4NetLogManager();

		/// <summary>
		/// Gets the log manager
		/// </summary>
		public static ILogManager LogManager
		{
			get { return logManager; }
		}

		/// <summary>
		/// Log manager that hands on to log4net
		/// </summary>
		private class Log4NetLogManager : ILogManager
		{
			public void Configure()
			{
				log4net.Config.BasicConfigurator.Configure();
			}

			public ILog GetLogger(Type type)
			{
				return new Log4NetLog(log4net.LogManager.GetLogger(type));
			}

			public ILog GetLogger(string loggerName)
			{
				return new Log4NetLog(log4net.LogManager.GetLogger(typeof(LogManagerFactory).Assembly, loggerName));
			}
		}

		/// <summary>
		/// Log component that hands on to a log4net logger
		/// </summary>
		private class Log4NetLog : ILog
		{
			private readonly log4net.ILog log;

			public Log4NetLog(log4net.ILog log)
			{
				this.log = log;
			}

			public bool IsDebugEnabled
			{
				get { return log.IsDebugEnabled; }
			}

			public void Debug(object message)
			{
				log.Debug(message);
			}

			public void Debug(object message, Exception exception)
			{
				log.Debug(message, exception);
			}

			public void Info(object message)
			{
				log.Info(message);
			}

			public void Warn(object message)
			{
				log.Warn(message);
			}

			public void Error(object message)
			{
				log.Error(message);
			}

			public void ErrorFormat(string format, params object[] args)
			{
				log.ErrorFormat(format, args);
			}
		}
	}
}
