/*
 * Checks InterProcessLock, a lock identified by name. A second holder times out while the first
 * keeps the lock and succeeds once it is released. A fresh name for each run stops these tests
 * from colliding with other processes.
 */
using System;
using System.Threading;
using Xunit;
using Zalvozo.Util.Threading;

namespace Zalvozo.Tests.Util
{
    public class InterProcessLockTests
    {
        [Fact]
        public void AnotherHolderWaitsUntilTheLockIsReleased()
        {
            string name = "Zalvozo.Tests." + Guid.NewGuid().ToString("N");
            // Every lock in this test shares one name, so they all contend for the same lock.
            InterProcessLock first = new InterProcessLock(name);
            first.AcquireLock(1000);

            // A separate instance with the same name gives up with TimeoutException after 300 ms.
            Exception waiting = OnAnotherThread(() => new InterProcessLock(name).AcquireLock(300));
            // The same instance used from another thread also times out, so holding the lock is
            // tied to the acquiring thread and not to the object.
            Exception sharing = OnAnotherThread(() => first.AcquireLock(300));
            first.ReleaseLock();
            // After release, a new instance on another thread acquires at once and reports
            // IsAcquired.
            Exception afterRelease = OnAnotherThread(() =>
            {
                InterProcessLock second = new InterProcessLock(name);
                second.AcquireLock(1000);
                Assert.True(second.IsAcquired);
                second.ReleaseLock();
            });

            Assert.IsType<TimeoutException>(waiting);
            Assert.IsType<TimeoutException>(sharing);
            Assert.Null(afterRelease);
        }

        [Fact]
        public void ReleaseWithoutTheLockAndAnEmptyNameThrow()
        {
            // Releasing a lock that was never acquired throws.
            Assert.Throws<InvalidOperationException>(() => new InterProcessLock("Zalvozo.Tests.NotHeld").ReleaseLock());
            // An empty name is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new InterProcessLock(""));
        }

        /// <summary>
        /// Runs the action on a new thread, waits for it, and returns its exception or null. Lock
        /// ownership depends on the thread, and an exception on that thread would not reach the
        /// test otherwise.
        /// </summary>
        private static Exception OnAnotherThread(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.Start();
            thread.Join();
            return error;
        }
    }
}
