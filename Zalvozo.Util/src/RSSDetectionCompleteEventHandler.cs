namespace Zalvozo.Util
{
	/// <summary>
	/// Delegate for the RSSDetectionCompleteEventHandler
	/// </summary>
	/// <param name="sender">The source of the event</param>
	/// <param name="e">RssDetectionCompleteEventArgs instance containing the event data</param>
	public delegate void RssDetectionCompleteEventHandler(object sender, RssDetectionCompleteEventArgs e);

	/// <summary>
	/// Delegate for the RssDetectionLinkFound
	/// </summary>
	/// <param name="info">FeedInfo instance</param>
	public delegate void RssDetectionLinkFound(FeedInfo info);
}
