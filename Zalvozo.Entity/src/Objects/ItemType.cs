namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Item types.
	/// </summary>
	public enum ItemType
	{
		/// <summary>
		/// Community.
		/// </summary>
		Community,

		/// <summary>
		/// Folder.
		/// </summary>
		Folder,

		/// <summary>
		/// Bookmark.
		/// </summary>
		Bookmark,

		/// <summary>
		/// Rss Feed.
		/// </summary>
		RssFeed,

		/// <summary>
		/// Podcast Feed.
		/// </summary>
		PodcastFeed,
		
		/// <summary>
		/// Alert category.
		/// </summary>
		AlertCategory,

		/// <summary>
		/// Rss Item.
		/// </summary>
		RssItem,

		/// <summary>
		/// Podcast item.
		/// </summary>
		PodcastItem,

		/// <summary>
		/// Alert item.
		/// </summary>
		AlertItem,

		/// <summary>
		/// Search.
		/// </summary>
		Search,

		/// <summary>
		/// Web notepad.
		/// </summary>
		WebNote,

		/// <summary>
		/// Url.
		/// </summary>
		Url,

		/// <summary>
		/// In order to make ItemType serializable, we need to implement complex serialization 
		/// scheme for Community.parents member.
		/// 
		/// Now we have two options:
		/// 1. Implement serialization for Community, ChannelCategory, and Item class
		/// 2. Hack Community.parents.
		/// 
		/// Hack: new ItemType represents all categories that Community.parents contains.
		/// </summary>
		Fake = 666
	}
}
