namespace Zalvozo.Entity.SyncService.Filtration
{
    /// <summary>
    /// Spicify what to be returned by getSmartListLength and GetSmartList methods
    /// </summary>
    public enum SmartListType
    {
        /// <summary>
        /// Returns all sub-categories and Alerts recived
        /// by the user 
        /// </summary>
        Alerts,

        /// <summary>
        /// Returns all RSS feeds and podcast feeds
        /// the user subscribed to
        /// </summary>
        SubscribedFeeds,

        /// <summary>
        /// Returns all bookmarks the user stores
        /// </summary>
        Bookmarks,

        /// <summary>
        /// Not supported
        /// </summary>
        Tags,

        /// <summary>
        /// Returns all objects the user flag (Active or Reviewed)
        /// </summary>
        Flagged,

        /// <summary>
        /// Return all web notes the user stores
        /// </summary>
        WebNotes,

        /// <summary>
        /// Returns all saved searches user created
        /// </summary>
        Searches,

        /// <summary>
        /// These entries have no description; values follow by position, so inserting a member
        /// renumbers later ones.
        /// </summary>
        Comments,
        Ratings,
        PublishedCollections,
        AllItems,
        Home,

        /// <summary>
        /// Returns all RSS feeds and podcast feeds, bound to the given community
        /// the user subscribed to
        /// </summary>
        SubscribedCollections,

        /// <summary>
        /// Returns all smartlists
        /// </summary>
        Smartlists
    }
}
