using System;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Class that abstracts alert item.
	/// </summary>
	public class AlertItem : RssItem
	{
		public override ItemType Type
		{
			// Behaves as an RSS item but is identified as an alert.
			get { return ItemType.AlertItem; }
		}
	}
}
