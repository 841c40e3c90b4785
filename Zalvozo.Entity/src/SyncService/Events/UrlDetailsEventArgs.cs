namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.UrlDetails"/> event.
    /// </summary>
    public class UrlDetailsEventArgs : DetailsEventArgs
    {
        /// <summary>
        /// The item is identified by its URL instead of an Item reference.
        /// </summary>
        private readonly string url;

        /// <summary>
        /// The comment count is always 0 for URL details. A null ratings or tags value throws
        /// inside ObjectDetails.
        /// </summary>
        public UrlDetailsEventArgs(string url, Ratings ratings, Tags tags, bool isSucceeded)
            : this(url, new ObjectDetails(ratings, tags, 0), isSucceeded) { }

        /// <summary>
        /// Details passed in here are not checked for null.
        /// </summary>
        public UrlDetailsEventArgs(string url, ObjectDetails details, bool isSucceeded)
            : base(details, isSucceeded)
        {
            this.url = url;
        }

        /// <summary>
        /// Gets a URL to an object.
        /// </summary>
        public string Url { get { return url; } }
    }
}
