using System;
using System.Xml.Serialization;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Class that abstracts internet bookmak .
	/// </summary>
	public class Bookmark : Item, IClickable
	{
		/// <summary>
		/// Gets the type of the item.
		/// </summary>
		public override ItemType Type
		{
			get
			{
				return ItemType.Bookmark;
			}
		}

		/// <summary>
		/// Gets/Sets the URL of the bookmark.
		/// </summary>
		/// <value>The url of the bookmark.</value>
		[ZalvozoRequired, ZalvozoAnywhere, ZalvozoEditable, ZalvozoShare(true)]
		public override string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				// Goes through Item.Url, so the stored bookmark URL is truncated to MaxUrlLength.
				base.Url = value;
			}
		}
	}
}
