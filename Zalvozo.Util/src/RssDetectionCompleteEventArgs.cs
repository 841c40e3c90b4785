namespace Zalvozo.Util
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Event data of the DetectionComplete event
	/// </summary>
	public class RssDetectionCompleteEventArgs : EventArgs
	{
		private readonly List<FeedInfo> detectedFeeds;

		/// <summary>
		/// Initializes a new instance of the <see cref="RssDetectionCompleteEventArgs"/> class.
		/// </summary>
		/// <param name="detectedFeeds">The feeds found by the detection</param>
		public RssDetectionCompleteEventArgs(List<FeedInfo> detectedFeeds)
		{
			this.detectedFeeds = detectedFeeds;
		}

		/// <summary>
		/// Gets the feeds found by the detection
		/// </summary>
		public List<FeedInfo> DetectedFeeds
		{
			get { return detectedFeeds; }
		}
	}
}
