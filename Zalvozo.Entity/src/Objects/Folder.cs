using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Class that abstracts RSS feed or another web-site items folder.
	/// </summary>
	public class Folder : ItemContainer
	{
		#region Variables

		private bool isOpened = false;
		private CommunityStatus associatedStatus;
		private string seiUrl;

		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets whether the folder is displayed as expanded or not.
		/// </summary>
		/// <value>True if folder is expanded, false otherwise</value>
		[ZalvozoAnywhere, ZalvozoShare("IsOpen")]
		public virtual bool IsOpened
		{
			get
			{
				return isOpened;
			}
			set
			{
				isOpened = value;
			}
		}

		/// <summary>
		/// Gets the items stored in the folder.
		/// </summary>
		public override List<Item> ChildItems
		{
			get
			{
				return childItems;
			}
		}

		/// <summary>
		/// Gets the type of the item
		/// </summary>
		public override ItemType Type
		{
			get
			{
				return ItemType.Folder;
			}
		}

		/// <summary>
		/// Gets/Sets the associated instrument status of this folder.
		/// </summary>
		[ZalvozoAnywhere, ZalvozoAssociated("Status")]
		public CommunityStatus AssociatedStatus
		{
			get
			{
				return associatedStatus;
			}
			set
			{
				// Only real changes mark the folder modified; IsOpened never changes State.
				if (associatedStatus != value)
				{
					associatedStatus = value;
					State = State.Modified;
				}
			}
		}

		[ZalvozoAnywhere]
		public string SeiUrl
		{
			get
			{
				return seiUrl;
			}
			set
			{
				if (seiUrl != value)
				{
					seiUrl = value;
					State = State.Modified;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clones an folder from another folder by copying all
		/// relevant Feed attribute values.
		/// </summary>
		/// <param name="item">The item to copy from. Current
		/// item must be of the same type (for example
		/// we can't clone FolderItem from news folder).</param>
		public override void CopyTo(Item item)
		{
			if (!(item is Folder))
				throw new ArgumentException("item parameter is not Folder.");

			// The base copy runs first so the folder fields below are set on an already filled
			// item.
			base.CopyTo(item);
			Folder folder = (Folder)item;
			folder.AssociatedStatus = this.AssociatedStatus;
			folder.IsOpened = this.IsOpened;
			folder.SeiUrl = this.SeiUrl;
		}

		#endregion
	}
}
