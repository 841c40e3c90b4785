/*
 * A feed subtype that reports ItemType.PodcastFeed and keeps its two podcast download settings in
 * its own fields, both starting at -1.
 */
using System;

namespace Zalvozo.Entity.Objects
{
	public class PodcastFeed : RssFeed, IClickable
    {
        #region Props
        public override ItemType Type
        {
            get { return ItemType.PodcastFeed; }
        }

        private int enclosureAutodownloadCount = -1; 
        private int enclosureExpirationTime = -1;       // in days

        /// <summary>
        /// Stored as given; it stays -1 until a caller sets it.
        /// </summary>
        public override int PodcastItemsToDownload
        {
            get { return enclosureAutodownloadCount; }
            set { enclosureAutodownloadCount = value; }
        }

        public override int PodcastSkipPeriodToDownload
        {
            get { return enclosureExpirationTime; }
            set { enclosureExpirationTime = value; }
        }
        #endregion // Props
    }
}
