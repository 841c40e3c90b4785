using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Zalvozo.Util.Logging;

namespace Zalvozo.Util.Threading
{
	/// <summary>
	/// Implements "interprocess" locking mechanism based on named mutex.
	/// </summary>
	public sealed class InterProcessLock : IDisposable
	{
		private readonly string mutexName;
		/// <summary>
		/// A mutex is owned by the thread that acquired it, so each thread keeps its own.
		/// </summary>
		private readonly ThreadLocal<Mutex> synchronizationMutex = new ThreadLocal<Mutex>();
		public const int DefaultWaitTimeoutMilliseconds = 30 * 1000; // 30 s

		private static readonly ILog log = LogManagerFactory.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.Name);

		/// <summary>
		/// Initializes a new instance of the <see cref="InterProcessLock"/> class.
		/// </summary>
		/// <param name="mutexName">Name of the mutex to use for locking.</param>
		public InterProcessLock(string mutexName)
		{
			if (string.IsNullOrEmpty(mutexName))
			{
				throw new ArgumentNullException("mutexName");
			}
			
			if (mutexName.Length > 260)
			{
				throw new ArgumentException("The mutex name length exceeds 260 characters.", "mutexName");
			}

			this.mutexName = mutexName;
		}

		/// <summary>
		/// Acquires single-threaded lock with default timeout. 
		/// </summary>
		public void AcquireLock()
		{
			AcquireLock(DefaultWaitTimeoutMilliseconds);
		}

		/// <summary>
		/// Acquires single-threaded lock with the specfied timeout. 
		/// </summary>
		public void AcquireLock(int waitTimeoutMilliseconds)
		{
			// A repeat call takes no second ownership, so one ReleaseLock balances any number of
			// calls.
			if (IsAcquired)
			{
				// already own the lock
				return;
			}

			bool mutexCreatedByThisCall;
			try
			{
				// create the mutex.
				synchronizationMutex.Value = new Mutex(true, this.mutexName, out mutexCreatedByThisCall);
			}
			catch (UnauthorizedAccessException ex1)
			{
				log.Info("Unauthorized access: " + ex1.Message);
				// The full exception is logged only when debug logging is on.
				if (log.IsDebugEnabled)
				{
					log.Error(ex1);
				}
				throw;
			}
			catch (IOException ex2)
			{
				log.Info("Win32 error: " + ex2.Message);
				if (log.IsDebugEnabled)
				{
					log.Error(ex2);
				}
				throw;
			}

			if (!mutexCreatedByThisCall)
			{
				// mutex alredy existed, acquire it
				try
				{
					// A timeout below -1 skips the wait and falls through to the TimeoutException
					// below; -1 waits without limit.
					if (waitTimeoutMilliseconds >= -1)
					{
						mutexCreatedByThisCall = synchronizationMutex.Value.WaitOne(waitTimeoutMilliseconds, false);
					}

					if (!mutexCreatedByThisCall)
					{
						synchronizationMutex.Value.Close();
						synchronizationMutex.Value = null;
						throw new TimeoutException("Timeout acquiring interprocess lock.");
					}
				}
				catch (AbandonedMutexException ex)
				{
					// another client application closed abruptly and failed to release the lock
					log.Debug("Abandoned mutex", ex);
				}
			}
		}

		/// <summary>
		/// Releases the interprocess lock.
		/// </summary>
		public void ReleaseLock()
		{
			if (synchronizationMutex.Value == null)
			{
				throw new InvalidOperationException("Lock is not acquired.");
			}

			try
			{
				synchronizationMutex.Value.ReleaseMutex();
			}
			finally
			{
				synchronizationMutex.Value.Close();
				synchronizationMutex.Value = null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the lock is acquired.
		/// </summary>
		public bool IsAcquired
		{
			get { return synchronizationMutex.Value != null; }
		}
		
		#region IDisposable implementation

		bool disposed;
		
		/// <summary>
		/// Releases the interprocess lock.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Releases the interprocess lock.
		/// </summary>
		void Dispose(bool disposing)
		{
			if (!disposed) 
			{
				// Only explicit disposal releases, because the finalizer thread never owns the
				// mutex.
				if (disposing)
				{
					// dispose managed resources
					if (synchronizationMutex.Value != null)
					{
						ReleaseLock();
					}
				}
				
				// Indicate that the instance has been disposed.
				disposed = true;
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="InterProcessLock"/> class.
		/// </summary>
		~InterProcessLock()
		{
			Dispose(false);
		}

		#endregion
	}
}
