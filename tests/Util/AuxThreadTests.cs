/*
 * Checks AuxThread, which runs queued Job objects on a background thread. A job's body can replace
 * its parameter by reference, and the end callback then receives the new value. An exception in
 * the body goes to the job's Exception event. A named job already waiting in the queue is not
 * queued a second time, and adding from several threads at once loses no jobs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using Zalvozo.Util.Threading;

namespace Zalvozo.Tests.Util
{
    public class AuxThreadTests
    {
        [Fact]
        public void AJobRunsItsBodyThenItsEndInTheBackground()
        {
            List<string> steps = new List<string>();
            int jobThread = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            // The body receives the parameter by ref. Whatever it assigns there is passed to the
            // end callback.
            Job job = new Job(
                delegate(ref object parameter)
                {
                    jobThread = Thread.CurrentThread.ManagedThreadId;
                    steps.Add("body " + parameter);
                    parameter = "changed";
                },
                "given",
                delegate(object parameter)
                {
                    steps.Add("end " + parameter);
                    done.Set();
                });

            AuxThread.Add(job);

            // A five-second wait keeps a stalled queue from hanging the test.
            Assert.True(done.WaitOne(5000));
            Assert.Equal(new[] { "body given", "end changed" }, steps);
            // The body must run on a thread other than the one that called Add.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, jobThread);
        }

        [Fact]
        public void AnExceptionOfTheBodyReachesTheJobsHandler()
        {
            Exception caught = null;
            object caughtParameter = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The end callback is null here. The handler still receives the exception together
            // with the job's original parameter "given".
            Job job = new Job(delegate(ref object parameter) { throw new InvalidOperationException("failed"); }, "given", null);
            job.Exception += (exception, parameter) =>
            {
                caught = exception;
                caughtParameter = parameter;
                done.Set();
            };

            AuxThread.Add(job);

            Assert.True(done.WaitOne(5000));
            Assert.Equal("failed", Assert.IsType<InvalidOperationException>(caught).Message);
            Assert.Equal("given", caughtParameter);
        }

        [Fact]
        public void ANamedJobIsNotQueuedTwiceWhileOneWaits()
        {
            ManualResetEvent blocking = new ManualResetEvent(false);
            ManualResetEvent gate = new ManualResetEvent(false);
            ManualResetEvent done = new ManualResetEvent(false);
            int runs = 0;
            // This job holds the worker on gate, so the jobs added next wait in the queue instead
            // of running at once.
            AuxThread.Add(new Job(delegate(ref object parameter) { blocking.Set(); gate.WaitOne(); }, null, null));
            // Waiting for blocking makes sure the first job is running before anything else is
            // added.
            Assert.True(blocking.WaitOne(5000));

            AuxThread.Add(new Job(delegate(ref object parameter) { }, null, parameter => done.Set()));
            for (int i = 0; i < 2; i++)
            {
                // Both jobs carry the same Name and are added while the queue is held. Only one is
                // kept, so runs ends at 1 rather than 2.
                AuxThread.Add(new Job(delegate(ref object parameter) { Interlocked.Increment(ref runs); }, null, null) { Name = "named" });
            }
            gate.Set();

            Assert.True(done.WaitOne(5000));
            Assert.Equal(1, runs);
        }

        [Fact]
        public void JobsAddedFromSeveralThreadsAllRun()
        {
            // Four threads each add 2000 / 4 = 500 jobs.
            const int count = 2000;
            int runs = 0;
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            Thread[] adders = new Thread[4];
            for (int i = 0; i < adders.Length; i++)
            {
                adders[i] = new Thread(() =>
                {
                    try
                    {
                        // The loop bound divides the total evenly over the adder threads. A count
                        // that does not divide evenly would leave the 2000th increment unreached.
                        for (int j = 0; j < count / adders.Length; j++)
                        {
                            // Only the job that brings runs to exactly 2000 sets done, so done
                            // fires once every job has run.
                            FunctionBody body = delegate(ref object parameter) { if (Interlocked.Increment(ref runs) == count) done.Set(); };
                            // Each job gets a fresh Guid as its name, so the same-name check does
                            // not drop any of them.
                            AuxThread.Add(new Job(body, null, null) { Name = Guid.NewGuid().ToString() });
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions thrown by Add on an adder thread would not fail the test by
                        // themselves. They are kept here and asserted on the test thread.
                        failure = e;
                    }
                });
                adders[i].Start();
            }
            foreach (Thread adder in adders)
            {
                adder.Join();
            }

            Assert.Null(failure);
            Assert.True(done.WaitOne(10000));
        }
    }
}
