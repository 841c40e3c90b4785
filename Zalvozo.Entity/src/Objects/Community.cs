using System;
using System.Collections.Generic;
using Zalvozo.Util;

namespace Zalvozo.Entity.Objects
{
    public class Community: ItemContainer, IClickable {

		public const string HiddenCommunityName = "HIDDEN OBJECTS";
		/// <summary>
		/// The home community uses the empty Guid, so an item with no community id also counts as a
		/// personal collection.
		/// </summary>
		public static readonly Guid HomeCommunityId = Guid.Empty;
		/// <summary>
		/// Fixed id for the hidden collection; GetPath and IsPersonalCollectionId depend on it.
		/// </summary>
		public static readonly Guid HiddenCommunityId = new Guid("fd3d7e25-e63d-4112-85c0-1edb3a968e69");

		static string homeCommunityName;

		CommunityStatus status = CommunityStatus.Unknown;
		string image;
		bool isBanned;
		bool isOpened;
		bool isLoaded;
		int versionNumber;
        Guid? invitationId;
        string seiUrl;

		// This name was used to communicate with our hosting tool to describe the name of the
		// container representing the community's home.  Our hosting tool has been removed,
		// so the name isn't needed.  I don't know if it's safe to remove this, but
		// it could be.
        /// <summary>
        /// The group name used to "contain" the user's main set of things.
        /// </summary>
		public static string HomeCommunityName {
            get { return homeCommunityName; }
            set { homeCommunityName = value; }
        }

		/// <summary>
		/// The item type.
		/// </summary>
		public override ItemType Type {
			get { return ItemType.Community; }
		}

		/// <summary>
		/// The item  for the element.
		/// This interface can be overriden.
		/// </summary>
		public override List<Item> ChildItems {
			get { return childItems; }
		}

        ///<summary>
        /// Link to an image for the community. Used by ZalvozoVision only.
        ///</summary>
        public string Image {
            get { return image; }
            set { image = value; }
        }

		/// <summary>
		/// Determines which version of the Community the item came from.
		/// </summary>
		public int VersionNumber {
			get { return versionNumber; }
			set { versionNumber = value; }
		}

		/// <summary>
		/// When true, the community has been loaded.
		/// </summary>
		public bool IsLoaded {
			get { return isLoaded; }
			set { isLoaded = value; }
		}

        /// <summary>
        /// Determines what the status of the Community is - unknown, loaded or backingup.
        /// </summary>
        [ZalvozoShare]
        public CommunityStatus Status {
            get { return status; }
            set { status = value; }
        }

		/// <summary>
		/// A community is its own community, so this returns the Id.
		/// Setting the value has no effect.
		/// </summary>
		public override Guid CommunityId {
			// The setter ignores its value, so Item.Parent and Item.CopyTo cannot change a
			// community's CommunityId.
			get { return Id; }
			set { }
		}

		/// <summary>
		/// When true, the community was user banned and isn't available.
		/// </summary>
		public bool IsBanned {
			get { return isBanned; }
			set { isBanned = value; }
		}

		/// <summary>
		/// When true, the community has been opened from a file.
		/// </summary>
		public virtual bool IsOpened {
			get { return isOpened; }
			set { isOpened = value; }
		}

        /// <summary>
        /// <para>Not currently used..
        /// When set, indicates that the community is a shell that will be replaced after the invitation
        /// is accepted.</para>
        /// </summary>
        public Guid? InvitationId {
            get { return invitationId; }
            set { invitationId = value; }
        }

        /// <summary>
        /// <para>Not currently used.</para>
        /// <para>When set, indicates the community shouldn't be used and needs special processing.</para>
        /// </summary>
        public string SeiUrl {
            get { return seiUrl; }
            set { seiUrl = value; }
        }

		/// <summary>
        /// Indicates if the community is actually a collection of other collections.
		/// </summary>
		/// <param name="communityId"></param>
		/// <returns></returns>
		public static bool IsPersonalCollectionId(Guid communityId) {
			// True for the home id (Guid.Empty) and the hidden id only.
			return communityId == HomeCommunityId || communityId == HiddenCommunityId;
		}

		public override void CopyTo(Item item) {
			if (!(item is Community)) {
				// Check this before base.CopyTo so a wrong target is rejected before any field is
				// written.
				throw new ArgumentException("item parameter is not Collection.");
			}

			base.CopyTo(item);

			// The following are not copied: Id, Parent and InvitationId.
			Community community = (Community)item;

            community.Status = Status;

			community.IsBanned = IsBanned;
			community.IsLoaded = IsLoaded;
			community.IsOpened = IsOpened;
			community.VersionNumber = VersionNumber;
	        community.SeiUrl = SeiUrl;
	        community.Image = Image;
		}
    }
}
