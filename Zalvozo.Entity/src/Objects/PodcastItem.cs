/*
 * An RSS item subtype whose only change is reporting ItemType.PodcastItem.
 */
using System;

namespace Zalvozo.Entity.Objects
{
	public class PodcastItem : RssItem, IClickable
    {
        #region Props
        public override ItemType Type {
			get { return ItemType.PodcastItem; }
		}
        #endregion // Props
    }
}
