/*
 * Wraps a List<T> behind a ReaderWriterLock: Count and GetSnapshot take the reader lock, and every
 * change takes the writer lock. The list is created lazily on first write, and Add and TryAdd skip
 * items already present. Failing to get a lock within 30 seconds is logged and rethrown. Lock and
 * Unlock let a caller hold the writer lock across several calls; since the writer lock is
 * reentrant for its owning thread, the other methods still work inside that pair.
 */
using System;
using System.Threading;
using System.Collections.Generic;


using Zalvozo.Util.Logging;

namespace Zalvozo.Util.Threading
{

    public class ThreadSafeList<T>
    {
        /// <summary>
        /// Milliseconds; a lock not obtained in this time raises ApplicationException.
        /// </summary>
        private const int RwLockTimeout = 30000;

        private List<T> internalList = null;
        /// <summary>
        /// 0 when the parameterless constructor is used.
        /// </summary>
        private readonly int initialListSize;

        private static readonly ILog log = LogManagerFactory.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private ReaderWriterLock rwLock = new ReaderWriterLock();

        public ThreadSafeList() { }

        public ThreadSafeList(int initialSize) 
        {
            initialListSize = initialSize;
        }

        public Int32 Count
        {
            get
            {
                Int32 count = 0;

                try
                {
                    rwLock.AcquireReaderLock(RwLockTimeout);
                }
                catch (ApplicationException)
                {
                    // Logged and rethrown, so callers still see the timeout.
                    log.ErrorFormat("Acquire Reader Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                    throw;
                }

                // A list never written to counts as 0.
                count = (this.internalList != null) ? internalList.Count : 0;
                rwLock.ReleaseReaderLock();

                return count;
            }
        }

        public void Add(T item)
        {
            // For value types this test is never true.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            try
            {
                rwLock.AcquireWriterLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Writer Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }

            try
            {
                if (this.internalList == null)
                {
                    this.internalList = new List<T>(this.initialListSize);
                }

                // Contains uses Equals, so a second Add of an equal item is silently ignored, and
                // each Add costs a linear scan.
                if (!this.internalList.Contains(item))
                {
                    this.internalList.Add(item);
                }
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Same as Add, but returns true only when the item was actually inserted.
        /// </summary>
        public bool TryAdd(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            try
            {
                rwLock.AcquireWriterLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Writer Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }

            try
            {
                if (this.internalList == null)
                {
                    this.internalList = new List<T>(this.initialListSize);
                }

                if (!this.internalList.Contains(item))
                {
                    this.internalList.Add(item);
                    return true;
                }

                return false;
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }



        public void Remove(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            try
            {
                rwLock.AcquireWriterLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Writer Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }

            try
            {
                if (this.internalList == null)
                {
                    this.internalList = new List<T>(this.initialListSize);
                }

                // Removing an absent item does nothing.
                this.internalList.Remove(item);
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }
        }

		/// <summary>
		/// Replaces the whole contents under one writer lock, so readers see either the old or the
		/// new items. Unlike Add it does not skip duplicates: [a, a] leaves two entries.
		/// </summary>
		public void Reset(T[] newList)
		{
			if(newList == null)
			{
				throw new ArgumentNullException("newList");
			}
			 
			try
            {
                rwLock.AcquireWriterLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Writer Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }

            try
            {
                if (this.internalList == null)
                {
                    this.internalList = new List<T>(this.initialListSize);
                }

                this.internalList.Clear();
                foreach(T t in newList)
				{
					this.internalList.Add(t);
				}
            }
            finally
            {
                rwLock.ReleaseWriterLock();
            }

		}

        /// <summary>
        /// Returns a copy, so callers can iterate without holding the lock; later changes are not
        /// reflected in it.
        /// </summary>
        public T[] GetSnapshot()
        {
            try
            {
                rwLock.AcquireReaderLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Reader Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }

            try
            {
                if (this.internalList == null)
                {
                    // An empty array rather than null when nothing was ever added.
                    return new T[0];
                }
                else
                {
                    T[] snapshot = new T[this.internalList.Count];
                    this.internalList.CopyTo(snapshot);
                    return snapshot;
                }
            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Must be paired with Unlock on the same thread; other threads block meanwhile and fail
        /// after the timeout.
        /// </summary>
        public void Lock()
        {
            try
            {
                rwLock.AcquireWriterLock(RwLockTimeout);
            }
            catch (ApplicationException)
            {
                log.ErrorFormat("Acquire Writer Timeout Exception in '{0}'", System.Reflection.MethodBase.GetCurrentMethod());
                throw;
            }
        }

        public void Unlock()
        {
            // Throws ApplicationException if the calling thread does not hold the writer lock.
            rwLock.ReleaseWriterLock();
        }
    }

}
