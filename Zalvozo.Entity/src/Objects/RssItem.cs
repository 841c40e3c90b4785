using System;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Class that abstracts RSS feed item.
	/// </summary>
	public class RssItem : Item, IClickable
	{
		/// <summary>
		/// Gets the Type of the item
		/// </summary>
		/// <value></value>
		public override ItemType Type
		{
			get { return ItemType.RssItem; }
		}

		/// <summary>
		/// URL of item.
		/// </summary>
		/// <value>URL</value>
		[ZalvozoAnywhere]
		public override string Url
		{
			get { return base.Url; }
			set { base.Url = value; }
		}
		/// <summary>
		/// Gets/Sets the unique item ID.
		/// </summary>
		/// <value></value>
		[ZalvozoAnywhere]
		public string Uid
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// Gets/Sets whether the news item is unread (not viewed or clicked) by the
		/// user, or not.
		/// </summary>
		/// <value>True if item is unread, false otherwise.</value>
		public virtual bool UnRead
		{
			get { return unread; }
			set { unread = value; }
		}

		/// <summary>
		/// Gets the content of the RSS item
		/// </summary>
		/// <value></value>
		[ZalvozoAnywhere]
		public string Content
		{
			get { return content; }
			set { content = value; }
		}

		public enum PodcastItemState : uint
		{
			/// <summary>
			/// Values are separate bits, though the setter takes any value as given.
			/// </summary>
			Initial = 0x1,
			Downloading = 0x2,
			Downloaded = 0x4
		};

		public PodcastItemState DownloadedState
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Enclosure URL
		/// </summary>
		[ZalvozoAnywhere]
		public string Enclosure
		{
			get { return enclosure; }
			set
			{
				// Truncated to MaxUrlLength, the same limit as Item.Url.
				if (value != null && value.Length > MaxUrlLength)
					value = value.Substring(0, MaxUrlLength);
				enclosure = value;
			}
		}

		/// <summary>
		/// Enclosure size in bytes
		/// </summary>
		public ulong EnclosureSize
		{
			get { return fileSize; }
			set { fileSize = value; }
		}

		/// <summary>
		/// LocalFileName 
		/// </summary>
		public string FileName
		{
			get { return filename; }
			set { filename = value; }
		}

		/// <summary>
		/// Source RSS URL
		/// </summary>
		public string FeedUrl
		{
			get { return feedUrl; }
			set { feedUrl = value; }
		}

		/// <summary>
		/// Clones the feed item calling <see cref="Item.CopyTo"/> and copying the RSS specific properties.
		/// </summary>
		/// <param name="item">Item to store the clone</param>
		public override void CopyTo(Item item)
		{
			if (!(item is RssItem))
				throw new InvalidOperationException("Destination object should be RssItem.");

			base.CopyTo(item);
			RssItem rssItem = (RssItem)item;
			rssItem.UnRead = this.UnRead;
			rssItem.Content = this.Content;
			rssItem.Uid = Uid;
			rssItem.Enclosure = Enclosure;
			rssItem.EnclosureSize = EnclosureSize;
			rssItem.DownloadedState = DownloadedState;
			rssItem.FeedUrl = FeedUrl;
			rssItem.FileName = FileName;
		}

		private string content;
		private string uid;
		/// <summary>
		/// New items start unread and in the Initial download state.
		/// </summary>
		private bool unread = true;
		private string enclosure;
		private ulong fileSize;
		private string filename;
		private string feedUrl;
		private PodcastItemState state = PodcastItemState.Initial;
	}
}
