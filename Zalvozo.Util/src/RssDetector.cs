/*
 * Checks a queue of candidate URLs for RSS or Atom feeds using up to three worker threads that
 * share the queue. StartDetection aborts any earlier run, takes the caller's queue and starts one
 * ThreadProc worker per entry, capped by MaxThreads. Each worker dequeues entries under a lock,
 * accepts Predicted entries unchanged, sends the rest through CheckUrl, and adds each hit to a
 * shared list while raising LinkFound. The worker that brings the running count to zero raises
 * DetectionComplete with that list. MaxThreads starts at 0, so it must be set before
 * StartDetection or no thread starts.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.Threading;
using Zalvozo.Util.Inet;

namespace Zalvozo.Util
{
	/// <summary>
	/// RSSdetector class
	/// </summary>
	public class RssDetector
	{
		/// <summary>
		/// Milliseconds passed to WebRequest.Timeout by the one-argument CheckUrl.
		/// </summary>
		private const	int									DefaultTimeout		= 3000;						// 3 seconds

        /// <summary>
        /// Upper bound on XML nodes CheckUrl reads per response; once hit, the scan stops and the
        /// result depends only on whether a title was found by then.
        /// </summary>
        private const   int                                 __ReadMaxNodeCount  = 500;

		#region Member variables
		
		/// <summary>
		/// Holds the caller's own queue object, so workers drain the caller's queue; every dequeue
		/// locks on this queue.
		/// </summary>
		private Queue<FeedInfo>								__links				= null;			// Links queue (contains all URLs to detect-check)
				
		/// <summary>
		/// Only changed through MaxThreads, which clamps it to 3.
		/// </summary>
		private int											__maxThreadCount	= 0;			// No more than 3 threads

		/// <summary>
		/// Set to the number of workers before any starts and decremented atomically by each one in
		/// ThreadComplete.
		/// </summary>
		private int											__runningThreadCount= 0;			// Number of running threads	

		/// <summary>
		/// Threads of the current run, kept only so Abort can stop them; null after Abort.
		/// </summary>
		private System.Threading.Thread[]					__threads			= null;			// Threads

		/// <summary>
		/// A new list is created by each Start; workers lock it to add, and it is handed to
		/// DetectionComplete.
		/// </summary>
		private List<FeedInfo>								__detectedFeeds		= null;			// Detected feeds

		#endregion

		#region Events

		/// <summary>
		/// Handlers are invoked directly from worker threads, not from the thread that called
		/// StartDetection.
		/// </summary>
		private RssDetectionCompleteEventHandler			detectionComplete;
		private RssDetectionLinkFound						linkFound;

		public event RssDetectionCompleteEventHandler DetectionComplete
		{
			// Synchronized on an instance accessor locks this object, so subscribing and
			// unsubscribing from several threads do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { detectionComplete += value; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { detectionComplete -= value; }
		}

		public event RssDetectionLinkFound LinkFound
		{
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { linkFound += value; }
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { linkFound -= value; }
		}

		#endregion

        #region Public methods

		/// <summary>
		/// Starts detection.
		/// 
		/// </summary>
		/// <param name="links"></param>
		/// <returns></returns>
		public bool StartDetection(Queue<FeedInfo> links)
		{
			if(links == null)
				throw new ArgumentNullException("Empty links heap");

			// Stops workers of a previous run so they cannot keep taking entries after the queue
			// is replaced.
			this.Abort();

			__links = links;

			// False means no worker was started, and in that case DetectionComplete is never
			// raised.
			return this.Start();
		}

		/// <summary>
		/// No more than 3 threads are possible
		/// </summary>
		public int MaxThreads
		{
			get { return __maxThreadCount; }
			set 
			{ 
				// Stores the value and then clamps it, e.g. 5 becomes 3 while 2 stays 2.
				__maxThreadCount = value;
				
				if(value > 3)
					__maxThreadCount = 3;
			}
		}

        #endregion


        #region Private methods

        private bool Start()
        {
            // Example: 10 queued links with MaxThreads 3 start 3 threads; 2 links start only 2, so
            // no thread starts with nothing to do.
            int nRunning = this.__runningThreadCount = Math.Min(this.__links.Count, __maxThreadCount);


            // Initialize heap of detected feeds
            this.__detectedFeeds = new List<FeedInfo>();


            // If no thread is created exit procedure
            if(nRunning == 0)
            {
                return false;
            }

            // Initialize threads
            this.__threads = new Thread[nRunning];

            // The running count is set before any thread starts, so a thread that finishes early
            // cannot drive it to zero while others are still being started.
            for(int i=0; i<nRunning; i++)
            {
                this.__threads[i] = new Thread(new ThreadStart(ThreadProc));
                this.__threads[i].Start();
            }
			
            return true;
        }

        /// <summary>
        /// Aborted workers leave ThreadProc without reaching ThreadComplete, so an aborted run
        /// raises no DetectionComplete; the counter and detected list are left as they are.
        /// </summary>
        public void Abort()
        {
            if(__threads == null) return;

            System.Collections.IEnumerator enumr = __threads.GetEnumerator();
            while(enumr.MoveNext())
            {
                ((Thread)enumr.Current).Abort();
            }

            __threads = null;
        }

        private void ThreadProc()
        {
            /*
             * One thread procedures 
             */
            while(__links.Count > 0)
            {
                FeedInfo fi = null;
                lock(__links)
                {
                    // The outer Count test runs without the lock, so another worker may have taken
                    // the last entry; this re-check leaves fi null in that case and the loop ends.
                    if (__links.Count > 0)
                        fi = __links.Dequeue();
                }
                
                if(fi == null) 
                    break;
                
                /*
                 * First check that selected FeedInfo is INFERRED or extracted one by extractor.
                 * if not, check it is reachable and has a rss link.
                 */
                FeedInfo fi_after_check = null;
                // Predicted entries skip the network check and are reported as they came in.
                if (fi.Predicted)
                {
                    fi_after_check = fi;
                }
                else
                {
                    // CheckUrl returns null for anything that is not reachable and recognised as a
                    // feed, and such entries are dropped.
                    fi_after_check = CheckUrl(fi.Url);
                }

                if (fi_after_check != null)
                {
					// Add detected url to the collection
					lock(this.__detectedFeeds)
						this.__detectedFeeds.Add(fi_after_check);

					// Fire event
					if(linkFound != null)
						linkFound(fi_after_check);
                }
            }

			// Each worker calls this exactly once, after finding the queue empty.
			this.ThreadComplete();
			
			return;
        }

        public static FeedInfo CheckUrl(string currentUrl)
        {
            return CheckUrl(currentUrl, DefaultTimeout);
        }

        /// <summary>
        /// Fetches the URL through the shared proxy and only parses responses whose content type
        /// mentions xml. It walks at most 500 nodes, tracking open element names on a stack to know
        /// each element's parent, and fills title, description and link from the channel (RSS) or
        /// feed (Atom) level. It returns the FeedInfo once a title is known, or earlier when an
        /// enclosure decides the podcast flag; otherwise, and on any exception, it returns null.
        /// </summary>
        public static FeedInfo CheckUrl(string currentUrl, int timeout)
        {
            WebResponse response = null;

			try
			{
                WebRequest request = WebRequest.Create(currentUrl);
                request.Proxy = ProxyHolder.WebProxy;
                request.Timeout = timeout;
                response  = request.GetResponse();

                // E.g. "application/rss+xml" or "text/xml" pass, while "text/html" falls through
                // to return null.
                if (response.ContentType.Contains("xml"))
                {
                    using(System.IO.Stream stream = response.GetResponseStream())
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.ProhibitDtd = false;
                        // With no resolver, external DTDs and entities are not fetched even though
                        // DTDs are permitted.
                        settings.XmlResolver = null;
                        XmlReader xr = XmlReader.Create(stream, settings);

                        // Initialize return object.
                        FeedInfo fi = new FeedInfo(currentUrl, null);
                        int counter = 0;

                        // The current element is pushed only after the switch, so Peek gives its
                        // parent's name.
                        Stack<string> parentlist = new Stack<string>();
                        while (xr.Read())
                        {
                            if(counter++ >= __ReadMaxNodeCount)
                                break;

                            if (xr.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                switch (xr.Name)
                                {
                                    case "title":
										if(parentlist.Peek() == "channel" || parentlist.Peek() == "feed")
                                        {
                                            // ReadString leaves the reader on the closing tag, and
                                            // continue skips both the push and the pop, so the
                                            // stack stays balanced.
                                            fi.Name = xr.ReadString();
                                            continue;
                                        }
                                        break;
                                    case "description":
                                        if (parentlist.Peek() == "channel") { fi.Description = xr.ReadString(); continue; }
                                        break;
                                    case "subtitle":
                                        if (parentlist.Peek() == "feed") { fi.Description = xr.ReadString(); continue; }
                                        break;
                                    case "enclosure":
                                        if (parentlist.Peek() == "item")
                                        {
                                            string type = xr["type"];
                                            if (!string.IsNullOrEmpty(type))
                                            {
                                                // Decided by the first item's enclosure only: a type
                                                // such as "audio/mpeg" marks a podcast, and the
                                                // method returns here even if no title was read.
                                                fi.IsPodcast = type.Contains("mpeg");
                                            }
                                            stream.Close();
                                            return fi;					// if type attribute is not found, or it is something else than MPEG, then ordinary RSS.    								
										}
                                        break;
                                    case "link":
                                        //ATOM - entry icersinde tanimlanan rel="enclosure" rss linki.
                                        if (parentlist.Peek() == "entry" && xr["rel"] == "enclosure")
                                        {
                                            fi.IsPodcast = true;
                                            stream.Close();
                                            return fi;
                                        }
                                        if (parentlist.Peek() == "channel")
                                        {
                                            fi.Link = xr.ReadString();
                                            continue;
                                        }//sadece channel'in altindaki link, bir item'in icindekini alma.
                                        break;
                                }
                            }

                            // Empty elements such as <enclosure/> produce no end tag, so pushing
                            // them would leave the stack unbalanced.
                            if (xr.NodeType == XmlNodeType.Element && !xr.IsEmptyElement)
                            {
                                parentlist.Push(xr.Name);
                            }
                            else if (xr.NodeType == XmlNodeType.EndElement && parentlist.Count > 0)
                            {
                                // Scanning stops at the end of the first item or entry, since
                                // channel-level data precedes it; without a title by then the URL
                                // is not treated as a feed.
                                if(xr.Name == "item" || xr.Name == "entry" )
                                    {
                                        stream.Close();
                                        return string.IsNullOrEmpty(fi.Name) ? null : fi;
                                    }

                                parentlist.Pop();
                            }
                        }
                        stream.Close();

                        // Reached when the document ends or the node cap is hit; a title is
                        // required for success here too.
                        if (fi.Name != null)
						    return fi;
                    }
                }
			}
			catch(Exception )
			{
				// Network errors, timeouts and malformed XML all end here as null.
				return null;
			}
            finally
            {
                // Runs on every return path, including the early returns inside the parse loop.
                if (response != null)
                {
                    response.Close();
                }
            }

			return null;
        }

		private void ThreadComplete()
		{
			// Decrement
			int nRunning = Interlocked.Decrement(ref __runningThreadCount);

			// Only the worker whose decrement reaches zero fires the event, so it is raised once
			// per completed run.
			if(nRunning == 0 && detectionComplete != null)
				detectionComplete(this, new RssDetectionCompleteEventArgs(this.__detectedFeeds));

			return;
		}

        #endregion
        #region Constructors and destrutors
        
        #endregion


    }//class RSSDetector ends
}//namespace ends
