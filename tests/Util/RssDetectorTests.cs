/*
 * Checks RssDetector against pages served by a LoopbackServer. CheckUrl reads an RSS podcast feed
 * and an Atom feed and returns null for an HTML page or a missing page. StartDetection works
 * through a queue of links on several threads, reports each feed through LinkFound and raises
 * DetectionComplete once. xUnit creates a new instance for each test and disposes it, so each test
 * gets its own server.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using Zalvozo.Util;

namespace Zalvozo.Tests.Util
{
    public class RssDetectorTests : IDisposable
    {
        private const string Podcast =
            "<?xml version='1.0'?><rss version='2.0'><channel><title>Weekly show</title><link>http://show.example/</link>" +
            "<description>A show a week</description><item><title>One</title>" +
            "<enclosure url='http://show.example/1.mp3' type='audio/mpeg' length='1'/></item></channel></rss>";

        private const string Atom =
            "<?xml version='1.0'?><feed xmlns='http://www.w3.org/2005/Atom'><title>Atom news</title>" +
            "<subtitle>All the news</subtitle><entry><title>First</title></entry></feed>";

        private readonly LoopbackServer server = new LoopbackServer();
        private readonly string podcastUrl;
        private readonly string atomUrl;
        private readonly string pageUrl;
        private readonly string missingUrl;

        public RssDetectorTests()
        {
            podcastUrl = server.Add("podcast.xml", "application/rss+xml", Podcast);
            atomUrl = server.Add("atom.xml", "application/atom+xml", Atom);
            pageUrl = server.Add("page.html", "text/html", "<html><body>no feed</body></html>");
            // This path is never added, so the server answers with 404.
            missingUrl = server.BaseUrl + "missing.xml";
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void CheckUrlReadsFeedsAndRefusesOtherPages()
        {
            FeedInfo podcast = RssDetector.CheckUrl(podcastUrl);
            FeedInfo atom = RssDetector.CheckUrl(atomUrl);

            Assert.Equal("Weekly show", podcast.Name);
            Assert.Equal("A show a week", podcast.Description);
            Assert.Equal("http://show.example/", podcast.Link);
            Assert.True(podcast.IsPodcast);
            Assert.Equal("Atom news", atom.Name);
            Assert.Equal("All the news", atom.Description);
            Assert.False(atom.IsPodcast);
            // An HTML page and a 404 both give null rather than throwing.
            Assert.Null(RssDetector.CheckUrl(pageUrl));
            Assert.Null(RssDetector.CheckUrl(missingUrl));
        }

        [Fact]
        public void StartDetectionReportsEachFeedAndCompletesOnce()
        {
            RssDetector detector = new RssDetector { MaxThreads = 2 };
            List<string> found = new List<string>();
            List<RssDetectionCompleteEventArgs> completions = new List<RssDetectionCompleteEventArgs>();
            ManualResetEvent completed = new ManualResetEvent(false);
            // Both handlers lock their lists because they may be called from the detector's worker
            // threads.
            detector.LinkFound += info => { lock (found) found.Add(info.Name); };
            detector.DetectionComplete += (sender, e) => { lock (completions) completions.Add(e); completed.Set(); };
            Queue<FeedInfo> links = new Queue<FeedInfo>();
            // Only two of the four links are feeds, so LinkFound should fire twice.
            foreach (string url in new[] { podcastUrl, pageUrl, atomUrl, missingUrl })
            {
                links.Enqueue(new FeedInfo(url));
            }

            Assert.True(detector.StartDetection(links));
            Assert.True(completed.WaitOne(20000));

            // Sorting removes any dependence on which thread reported first.
            found.Sort();
            Assert.Equal(new[] { "Atom news", "Weekly show" }, found);
            // DetectionComplete must fire exactly once, even with two threads finishing, and must
            // carry the two detected feeds.
            RssDetectionCompleteEventArgs completion = Assert.Single(completions);
            Assert.Equal(2, completion.DetectedFeeds.Count);
        }

        [Fact]
        public void PredictedFeedsOfEveryThreadAreAllKept()
        {
            RssDetector detector = new RssDetector { MaxThreads = 3 };
            ManualResetEvent completed = new ManualResetEvent(false);
            List<FeedInfo> detected = null;
            detector.DetectionComplete += (sender, e) => { detected = e.DetectedFeeds; completed.Set(); };
            Queue<FeedInfo> links = new Queue<FeedInfo>();
            // 200,000 links marked Predicted are split over three threads. All of them must appear
            // in the single DetectedFeeds list, so results from every thread have to be merged.
            for (int i = 0; i < 200000; i++)
            {
                links.Enqueue(new FeedInfo("http://feed.example/" + i) { Predicted = true });
            }

            Assert.True(detector.StartDetection(links));
            Assert.True(completed.WaitOne(20000));

            Assert.Equal(200000, detected.Count);
        }

        [Fact]
        public void ThreadsAreCappedAndLinksAreRequired()
        {
            RssDetector detector = new RssDetector { MaxThreads = 5 };

            // A MaxThreads value above 3 is capped at 3.
            Assert.Equal(3, detector.MaxThreads);
            Assert.Throws<ArgumentNullException>(() => detector.StartDetection(null));
        }
    }
}
