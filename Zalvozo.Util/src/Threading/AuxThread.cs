/*
 * Runs jobs one at a time on a single background thread owned by a static instance. Add pushes
 * jobs onto a stack, so the most recently added pending job runs first, skipping names already
 * pending or running; it then makes sure the worker is alive and signals it. The worker pops and
 * runs jobs and waits on an auto-reset event whenever the stack is empty. Abort swaps all pending
 * jobs for one job that aborts the worker itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Zalvozo.Util.Threading
{
    public class AuxThread
    {
        #region Constructor
        /// <summary>
        /// The stack must exist before InitThread, because the new worker reads it at once; any
        /// exception here is swallowed.
        /// </summary>
        protected AuxThread()
        {
            try
            {
                this.JobList = new Stack<Job>();

                this.InitThread();
                
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Built when the type initializes, which starts the worker on first use of the class.
        /// </summary>
        private static AuxThread Instance = new AuxThread();

		/// <summary>
		/// Auto-reset, so each Set releases a single wait of the worker.
		/// </summary>
		private EventWaitHandle Stopper = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
		
        protected Thread thread = null;
        
        protected Stack<Job> JobList = null;

        /// <summary>
        /// Readded job cannot be added again when it is being executed at that time.
        /// This field is added to support this case.
        /// </summary>
        private string JobOnExcecute = null;
        #endregion

        #region Methods
        public static void Add(Job job)
        {
            Add(job, false);
        }

        /// <summary>
        /// Names work as keys: a named job is dropped if an equal name is pending, or if it is
        /// running and readd_current is false. Example: while "sync" runs, Add(syncJob) is ignored
        /// but Add(syncJob, true) queues it to run again afterwards. Jobs with no name are always
        /// pushed.
        /// </summary>
        public static void Add(Job job, bool readd_current)
        {
            bool addable = true;

            // The stack is shared with the worker thread and other callers, so each use of it is
            // locked.
            lock (Instance.JobList)
            {
                if (!String.IsNullOrEmpty(job.Name))
                {
                    foreach (Job j in Instance.JobList)
                    {
                        if (j.Name == job.Name)
                        {
                            addable = false;
                            break;
                        }
                    }

                    if (!readd_current && job.Name == Instance.JobOnExcecute)
                    {
                        addable = false;
                    }
                }

                if (addable)
                {
                    Instance.JobList.Push(job);
                }
            }
            
            // Runs even when the job was dropped, restarting the worker if it has ended, e.g.
            // after Abort.
            Instance.InitThread();
            
            // Wakes the worker if it is waiting on the empty stack.
            Instance.Stopper.Set();
        }
		
        private void InitThread()
        {
            // At most one worker thread runs per instance.
            if (thread != null && thread.IsAlive)
                return;

            Stopper.Reset();

            thread = new Thread(new ThreadStart(ThreadWork));
            thread.Name = "AuxillaThread";
            thread.Start();
		}
        
        #region Abort work
        /// <summary>
        /// Static procedure for quit jobs.
        /// </summary>
        /// <param name="unused"></param>
        private static void QuitJob(ref object unused)
        {
            // Runs on the worker, so it ends the worker thread itself.
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Abort all jobs and current job also.
        /// </summary>
        public static void Abort()
        {
            // A job already running is not interrupted; the quit job runs once it returns.
            // Clearing the field lets the next Add start a fresh worker.
            if (Instance.thread != null)
            {
                //We are putting fake job which just abort all works.
                Job job = new Job(new FunctionBody(QuitJob), null, null);
                lock (Instance.JobList)
                {
                    //empty stack
                    Instance.JobList.Clear();
                    Instance.JobList.Push(job);
                }

				Instance.Stopper.Set();
                Instance.thread = null;
            }
        }
        #endregion // Abort work
        
        private void ThreadWork()
        {
            try
            {
                while (true)
                {
                    Job job = null;
                    this.JobOnExcecute = null;

                    try
                    {
                        // Count is read without the lock, so it is checked again after waking.
                        if (JobList.Count == 0)
                        {
                            // No Reset here: the auto-reset event clears itself when the wait
                            // ends, and a Set from Add after the check above must not be lost.
                            this.Stopper.WaitOne();

                            if (JobList.Count == 0)
                            {
                                continue;
                            }
                        }

                        lock (JobList)
                        {
                            job = JobList.Pop();
                        }
                        // Recorded so Add can refuse a duplicate of the running job.
                        this.JobOnExcecute = job.Name;
                        // End runs only if Body returns normally; if Body throws, OnException gets
                        // the exception instead.
                        job.OnStart();
                        job.OnEnd();

                        //Job has been done successfully.
                        job = null;
                    }
                    
                    //not to capture abortion here
                    catch (ThreadAbortException)
                    {
                        //do nothing basically                      
                        throw;
                    }
                    
                    catch (Exception ex)
                    {
                        if (job != null)
                        {
                            job.OnException(ex);
                        }
                    }
                    
                    this.JobOnExcecute = null;
                } // while(true) ends
            }
            catch (ThreadAbortException)
            {
                //do nothing basically
            }
            catch (Exception)
            {
            }

            this.thread = null;
        }
        #endregion
    }

    #region delegates and class
    public class Job
    {
        public event FunctionBody Body;
        public event FunctionEnd End;
        public event FunctionException Exception;

        private object param = null;
        public object Params
        {
            get { return param; }
            set { param = value; }
        }

        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// After this the job does nothing when run, since each handler call is skipped.
        /// </summary>
        public void Remove()
        {
            Body = null;
            End = null;
            Exception = null;
        }

        public void OnStart()
        {
            if (Body != null)
            {
                // Body gets param by reference, so a value it assigns is what End and Exception
                // receive.
                Body(ref param);
            }
        }

        public void OnEnd()
        {
            if (End != null)
            {
                End(param);
            }
        }

        public void OnException(Exception ex)
        {
            if (Exception != null)
            {
                Exception(ex, param);
            }
        }

        public Job(FunctionBody body, Object _param, FunctionEnd end)
        {
            Body += body;
            this.param = _param;
            // End is optional; a null end leaves the job with only a body.
            if (end != null)
                End += end;
        }
    }
    #endregion
}
