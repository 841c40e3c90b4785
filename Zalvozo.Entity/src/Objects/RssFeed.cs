using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Class that abstracts RSS feed.
	/// </summary>
	public class RssFeed : ItemContainer, IClickable
	{
		/// <summary>
		/// Gets the list of received items IDs.
		/// </summary>
		[XmlIgnore]
		public List<string> ReceivedItems
		{
			get
			{
				// The flag is set but nothing is loaded here; the returned list is the in-memory
				// one.
				if (!isLoaded)
				{
					isLoaded = true;
				}
				return receivedItems;
			}
		}

		[XmlIgnore]
		public override List<Item> ChildItems
		{
			get
			{
				if (!isLoaded)
				{
					isLoaded = true;
				}
				return childItems;
			}
		}

		private string login;
		private string password;
		private bool isSubscribed;
		private bool isShownAsAlert;

		private DateTime lastUpdateDate = DateTime.MinValue;
		private DateTime lastUpdateFailedDate = DateTime.MinValue;
		/// <summary>
		/// Defaults: keep up to 100 items and check every 30 minutes.
		/// </summary>
		private int maxItemCount = 100;
		private string feedLink;
		private string feedImage;
		private string feedImageLink;
		private int updatePeriod = 30;
		private List<string> receivedItems = new List<string>();

		private bool isLoaded;
		/// <summary>
		/// Gets the Type of the item
		/// </summary>
		/// <value></value>
		public override ItemType Type
		{
			get { return ItemType.RssFeed; }
		}

		/// <summary>
		/// Gets/Sets the login for basic password authentication of the feed.
		/// </summary>
		/// <value>Login</value>
		[ZalvozoAnywhere, ZalvozoEditable]
		public virtual string Login
		{
			get { return login; }
			set
			{
				if (login != value)
				{
					login = value;
					// Only a real change marks the feed modified, so setting the same login does
					// not trigger a save.
					State = State.Modified;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the password for basic password authentication of the feed.
		/// </summary>
		/// <value>Password</value>
		[ZalvozoEditable, ZalvozoAnywhere]
		public virtual string Password
		{
			get { return password; }
			set
			{
				if (password != value)
				{
					password = value;
					State = State.Modified;
				}
			}
		}

		/// <summary>
		/// URL of the feed.
		/// </summary>
		/// <value>URL</value>
		[ZalvozoEditable, ZalvozoAnywhere, ZalvozoShare(true),ZalvozoRequired()]
		public override string Url
		{
			get { return base.Url; }
			set { base.Url = value; }
		}

		/// <summary>
		/// Gets/Sets whether the user subscribed to the feed
		/// </summary>
		/// <value>'true' if subscribed, "false" otherwise</value>
		[ZalvozoEditable]
		public virtual bool Subscribed
		{
			get { return isSubscribed; }
			set { isSubscribed = value; }
		}

		/// <summary>
		/// Gets/Sets whether the user wants alerts for the feed
		/// </summary>
		/// <value>'true' if user wants alerts and "false" otherwise</value>
		[ZalvozoEditable]
		public virtual bool IsAlertCategory
		{
			get { return isShownAsAlert; }
			set { isShownAsAlert = value; }
		}

		/// <summary>
		/// Gets/Sets the web link to the feed.
		/// </summary>
		/// <value>Web link to the feed</value>
		[ZalvozoEditable]
		public virtual string Link
		{
			get { return feedLink; }
			set { feedLink = value; }
		}

		/// <summary>
		/// Gets/Sets the URL to the feed image.
		/// </summary>
		/// <value>URL</value>
		[ZalvozoEditable]
		public virtual string Image
		{
			get { return feedImage; }
			set { feedImage = value; }
		}

		/// <summary>
		/// Gets/Sets the web link of the feed image.
		/// </summary>
		/// <value>Web link of the image</value>
		[ZalvozoEditable]
		public virtual string ImageLink
		{
			get { return feedImageLink; }
			set { feedImageLink = value; }
		}

		/// <summary>
		/// Gets/Sets the date of last succesful update.
		/// </summary>
		/// <value>Date</value>
		public virtual DateTime DateLastUpdated
		{
			get { return lastUpdateDate; }
			set { lastUpdateDate = value; }
		}

		/// <summary>
		/// Gets/Sets the date of last update attempt, which failed.
		/// </summary>
		/// <value>Date</value>
		public virtual DateTime LastUpdateFailedDate
		{
			get { return lastUpdateFailedDate; }
			set { lastUpdateFailedDate = value; }
		}

		/// <summary>
		/// Gets/Sets the maximum number of items to store in RSS, the user is trying to keep.
		/// </summary>
		/// <value>Maximum number</value>
		[ZalvozoEditable]
		public virtual int MaxItemCount
		{
			get { return maxItemCount; }
			set { maxItemCount = value; }
		}

		/// <summary>
		/// Null means no per-feed choice has been made.
		/// </summary>
		private bool? keepHistory = null;
		public virtual bool? KeepHistory
		{
			get { return keepHistory; }
			set { keepHistory = value; }
		}

		/// <summary>
		/// This field temporary stored in RSS feed and used only intenal needs of RssChecker 
		/// </summary>
		private bool itemsHaveGuids = false;

		/// <summary>
		/// Not serialized, so it resets to false each time a feed is loaded.
		/// </summary>
		[XmlIgnore]
		public bool ItemsHaveGuids
		{ 
			get { return itemsHaveGuids; }
			set { itemsHaveGuids = value; }
		}
		/// <summary>
		/// Gets/sets the update period for the feed
		/// </summary>
		/// <value>Period in minutes</value>
		[ZalvozoEditable]
		public virtual int UpdatePeriod
		{
			get { return updatePeriod; }
			set { updatePeriod = value; }
		}

		/// <summary>
		/// Gets/Sets the PODCAST number of latest items to download
		/// </summary>
		/// <value>Number</value>
		public virtual int PodcastItemsToDownload
		{
			// Podcast settings are not stored for plain feeds: reads always give 0 and writes are
			// ignored.
			get { return 0; }
			set { }
		}

		/// <summary>
		/// Gets/Sets the PODCAST period from last to previous item to download
		/// </summary>
		/// <value>Number</value>
		public virtual int PodcastSkipPeriodToDownload
		{
			get { return 0; }
			set { }
		}

		/// <summary>
		/// Gets/Sets the alert thumbnail for the feed
		/// </summary>
		/// <value></value>
		public virtual string Thumbnail
		{
			// Plain feeds have no thumbnail; AlertCategory overrides this with a stored value.
			get { return null; }
			set { }
		}

		/// <summary>
		/// Gets/Sets the number of unread items in the feed
		/// </summary>
		/// <value></value>
		public virtual int NumberOfUnreadItems
		{
			get { return numberOfUnreadItems; }
			set { numberOfUnreadItems = value; }
		}

		private int numberOfUnreadItems;

		/// <summary>
		/// Gets/Sets the current page in the feed (used for grid virtualization).
		/// </summary>
		/// <value></value>
		public virtual int CurrentShownPage
		{
			get { return nCurrentPage; }
			set { nCurrentPage = value; }
		}

		private int nCurrentPage;

		/// <summary>
		/// Clones the feed calling <see cref="ItemContainer.CopyTo"/> and copying the RSS specific properties.
		/// </summary>
		/// <param name="item">Item to store the clone</param>
		public override void CopyTo(Item item)
		{
			if (!(item is RssFeed))
				throw new ArgumentException("item parameter is not RssFeed.");

			base.CopyTo(item);
			RssFeed feed = (RssFeed)item;
			feed.Login = this.Login;
			feed.MaxItemCount = this.MaxItemCount;
			feed.Password = this.Password;
			feed.UpdatePeriod = this.UpdatePeriod;
			feed.Image = Image;
			feed.ImageLink = ImageLink;
			feed.DateLastUpdated = DateLastUpdated;
			feed.Link = Link;
			feed.PodcastItemsToDownload = PodcastItemsToDownload;
			feed.PodcastSkipPeriodToDownload = PodcastSkipPeriodToDownload;
			// The received id list is copied so the clone and source do not share it;
			// subscription, alert, history and page settings are not copied.
			feed.receivedItems = new List<string>(receivedItems);
		}
	}

	/// <summary>
	/// RSS feed shown as an alert category, with its own thumbnail stored in the alert images
	/// folder.
	/// </summary>
	public class AlertCategory : RssFeed
	{
		/// <summary>
		/// Gets the Type of the item
		/// </summary>
		/// <value></value>
		public override ItemType Type
		{
			get { return ItemType.AlertCategory; }
		}

		private string thumbnail;

		/// <summary>
		/// Gets/Sets the alert thumbnail for the feed
		/// </summary>
		/// <value></value>
		[ZalvozoEditable]
		public override string Thumbnail
		{
			get { return thumbnail; }
			set { thumbnail = value; }
		}
		/// <summary>
		/// Clones the feed calling <see cref="ItemContainer.CopyTo"/> and copying the RSS specific properties.
		/// </summary>
		/// <param name="item">Item to store the clone</param>
		public override void CopyTo(Item item)
		{
			if (!(item is AlertCategory))
				throw new TypeLoadException();
			base.CopyTo(item);
			(item as AlertCategory).Thumbnail = Thumbnail;
		}
	}
}
