using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Zalvozo.Util;

namespace Zalvozo.Entity.Objects {
    /// <summary>
    /// XmlSerializer can only handle derived types listed here; a new Item subclass must be added
    /// or serializing it fails.
    /// </summary>
    [XmlInclude(typeof(Search))]
    [XmlInclude(typeof(AlertItem))]
    [XmlInclude(typeof(Folder))]
    [XmlInclude(typeof(PodcastFeed))]
    [XmlInclude(typeof(PodcastItem))]
    [XmlInclude(typeof(RssFeed))]
    [XmlInclude(typeof(RssItem))]
    [XmlInclude(typeof(WebNote))]
    [XmlInclude(typeof(Bookmark))]
    [XmlInclude(typeof(Community))]
    [XmlInclude(typeof(AlertCategory))]
    public abstract partial class Item : ICloneable {
        public const int MaxNameLength = 100;
        public const int MaxToolTipLength = 120;
        public const int MaxUrlLength = 4000;
        public const int MaxDescriptionLength = 32000;

        #region Feilds
        /// <summary>
        /// Every new item gets a fresh id; Clone overwrites it with the source id, but Copy keeps
        /// the new one.
        /// </summary>
        Guid serverId = Guid.NewGuid();
        Guid referredObject = Guid.Empty;
        DateTime dateCreated = DateTime.Now;
        DateTime dateModified = DateTime.Now;
        Guid communityId = Guid.Empty;

        string name;
        string description;

        Guid? contextItemId = null;

        /// <summary>
        /// null for root and un linked items.
        /// </summary>
        ItemContainer parent;

        bool isReadOnly;
        string mediaPaneUrl;
        string tooltip;
        string layoutXSL;
        string styleCSS;
        bool isModified;
        bool isFlagged;

        string url;
        Guid? parentId;
        int sortOrder;
        State state;
        int version;

        public static readonly char[] ForbiddenCharacters = new char[] { '/', '\\' };

        #endregion

        /// <summary>
        /// The item type.
        /// </summary>
        public abstract ItemType Type {
            get;
        }

        /// <summary>
        /// All items should have a name.
        /// 
        /// There is a max length but no need to test
        /// it because Names are edited via text boxes that automatically
        /// prevent exceeding max length.
        /// </summary>
        [ZalvozoAssociated]
        [ZalvozoRequired]
        [ZalvozoEditable]
        [ZalvozoAnywhere]
        [ZalvozoShare]
        public string Name {
            get {
                return name;
            }
            set {
                // Overlong names are cut to MaxNameLength instead of rejected, so "set then read"
                // may return a shorter string.
                if (value != null && value.Length > MaxNameLength)
                {
                    value = value.Substring(0, MaxNameLength);
                }

                // State changes only on a real change, so assigning the same value leaves the
                // item's state as it was.
                if (name != value) {
                    name = value;
                    State = State.Modified;
                }
            } // set Name
        } // Name

        /// <summary>
        /// If this item is supplied in context to a child color.
        /// </summary>
        public Guid? ContextItemId {
            get {
                return contextItemId;
            }
            set {
                contextItemId = value;
            }
        }


        /// <summary>
        /// XSL for layout of xml data via the Value property.
        /// </summary>
        [ZalvozoEditable]
        [ZalvozoAnywhere]
        public string LayoutXSL {
            get {
                return layoutXSL;
            }
            set {
                if (layoutXSL != value) {
                    layoutXSL = value;
                    State = State.Modified;
                }
            } // set LayoutXSL
        } // LayoutXSL

        /// <summary>
        /// CSS for control
        /// </summary>
        [ZalvozoEditable]
        [ZalvozoAnywhere]
        public string StyleCSS {
            get {
                return styleCSS;
            }

            set {
                if (styleCSS != value) {
                    styleCSS = value;
                    State = State.Modified;
                }
            } // set StyleCSS
        } // StyleCSS

        /// <summary>
        /// An description for the item.
        /// </summary>
        [ZalvozoAssociated]
        [ZalvozoEditable]
        [ZalvozoAnywhere]
        [ZalvozoShare]
        public string Description {
            get {
                return description;
            }

            set {
                if (description != value) {
                    description = value;
                    State = State.Modified;
                }
            } // set Description
        } // Description


        /// <summary>
        /// The parent container for the Item.
        /// </summary>
        [XmlIgnore]
        public virtual ItemContainer Parent {
            get {
                return parent;
            }

            set {
                parent = value;

                // update communityId and parentId.
                if (parent != null) {
                    parentId = parent.Id;
                    communityId = parent.CommunityId;
                }
            }
        }

        /// <summary>
        /// A server wide unique id that is useful for item mapping
        /// when Element are copied and sent to the server.
        /// </summary>
        public Guid Id {
            get { return serverId; }
            set { serverId = value; }
        }


        /// <summary>
        /// Item's State.
        /// </summary>
        public State State {
            get { return state; }
            set {
                state = value;
            }
        }

        /// <summary>
        /// Item's version.
        /// </summary>
        public int Version {
            get { return version; }
            set {
                version = value;
            }
        }

        /// <summary>
        /// When mapping element like objects, the value of
        /// the foreign element is stored in oid.
        /// This is useful when copying a collections
        /// of Elements and their child Elements from one
        /// server to another and back to the original server
        /// for update purposes.
        ///
        /// The value here is not updated unless the object is loaded.
        /// This could change.
        /// </summary>
        public virtual Guid CommunityId {
            get {
                return communityId;
            }
            set {
                communityId = value;
            }
        }

        /// <summary>
        /// The value here is not updated unless the object is loaded.
        /// This could change.
        /// </summary>
        [ZalvozoAnywhere]
        public Guid? ParentId {
            get {
                return parentId;
            }
            set {
                parentId = value;
            }
        }

        /// <summary>
        /// Items can be sorted via this value.
        /// </summary>
        [ZalvozoAnywhere]
        public int SortOrder {
            get {
                return sortOrder;
            }

            set {
                if (sortOrder != value) {
                    sortOrder = value;
                    State = State.Modified;
                }
            } // set SortOrder
        } // SortOrder


        /// <summary>
        /// Sometimes we only want to allow bookmarking.
        /// When true, prevent renameing, etc.
        /// </summary>
        public bool IsReadOnly {
            get {
                return isReadOnly;
            }
            set {
                isReadOnly = value;
            }
        }

        /// <summary>
        /// The Url for the right media pane.
        /// Specify the URL of the web page that users will see when they
        /// click an item in a Community.
        /// </summary>
        [ZalvozoEditable("MediaPane")]
        [ZalvozoAnywhere("MediaPane")]
        [ZalvozoAssociated]
        [ZalvozoShare("MediaPane")]
        public string MediaPaneUrl {
            get {
                return mediaPaneUrl;
            }

            set {
                if (value != null && value.Length > MaxUrlLength)
                {
                    value = value.Substring(0, MaxUrlLength);
                }

                if (mediaPaneUrl != value) {
                    mediaPaneUrl = value;
                    State = State.Modified;
                }
            } // set MediaPaneUrl
        } // MediaPaneUrl

        /// <summary>
        /// The ToolTip for the item
        /// </summary>
        [ZalvozoEditable]
        [ZalvozoAnywhere]
        [ZalvozoAssociated]
        [ZalvozoShare]
        public string Tooltip {
            get {
                return tooltip;
            }

            set {
                if (value != null && value.Length > MaxToolTipLength)
                {
                    value = value.Substring(0, MaxToolTipLength);
                }

                if (tooltip != value) {
                    tooltip = value;
                    State = State.Modified;
                }
            } // set Tooltip
        } // ToolTip

        /// <summary>
        /// Determines if the is a feedback pane for this item.
        /// </summary>
        public bool HasMinibrowserUrl {
            get {
                return (mediaPaneUrl != null);
            }
        }

        /// <summary>
        /// The object that the item refers to.
        /// This is important in known issues when copying objects from
        /// the Community Explorer to the Colorboard.  However, I haven't
        /// determine what's going on yet.
        /// </summary>
        [ZalvozoAnywhere]
        public Guid ReferredObject {
            get {
                return referredObject;
            }

            set {
                if (referredObject != value) {
                    referredObject = value;
                    State = State.Modified;
                }
            } // set ReferredObject
        } // ReferredObject

        public bool IsPublished {
            get {
                // An item counts as published once it belongs to any community or refers to
                // another object.
                return communityId != Guid.Empty ||
                    referredObject != Guid.Empty;
            }
        }

        /// <summary>
        /// Indicates if the item has been modified since last save.
        /// Only those items that have been modified are uploaded to the
        /// server.
        /// </summary>
        [ZalvozoAnywhere]
        public bool IsModified {
            get {
                return isModified;
            }

            set {
                // Any change to the flag, including clearing it, sets State to Modified.
                if (isModified != value) {
                    isModified = value;
                    State = State.Modified;
                }
            } // set IsModified
        } // IsModified

        [XmlIgnore]
        public virtual bool IsFlagged {
            get {
                return isFlagged;
            }

            set {
                isFlagged = value;
            }
        }

        /// <summary>
        /// The time the Element was created.
        /// </summary>
        [ZalvozoAnywhere(typeof(DateTimeComparer))]
        public DateTime DateCreated {
            get {
                return dateCreated;
            }

            set {
                if (dateCreated != value) {
                    dateCreated = value;
                    State = State.Modified;
                }
            } // set DateCreated
        } // DateCreated


        /// <summary>
        /// The time the Element was last modified.
        /// </summary>
        [ZalvozoAnywhere(typeof(DateTimeComparer))]
        public DateTime DateModified {
            get {
                return dateModified;
            }

            set {
                if (dateModified != value) {
                    dateModified = value;
                    State = State.Modified;
                }
            } // set DateModified
        } // DateModified


        /// <summary>
        /// Url.
        /// </summary>
        [ZalvozoAnywhere]
        [ZalvozoEditable]
        public virtual string Url {
            get {
                return url;
            }

            set {
                if (value != null && value.Length > MaxUrlLength) {
                    value = value.Substring(0, MaxUrlLength);
                }

                if (url != value) {
                    url = value;
                    State = State.Modified;
                }
            }
        }

        /// <summary>
        /// Gets the Community that contains this
        /// item via parent relationships.
        /// </summary>
        public virtual Community Community {
            get {
                Item item = this;

                // Walks to the root; returns null when the root is not a Community, for example an
                // unlinked item.
                while (null != item.Parent) {
                    item = item.Parent;
                }

                return item as Community;
            }
        }

        #region static methods

        /// <summary>
        /// Determines if an item is a server item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool IsServerItem(Item item) {
            // Searches, web notes and RSS items are treated as local; every other type counts as a
            // server item.
            return !(item is Search) && !(item is WebNote) && !(item is RssItem);
        }

        /// <summary>
        /// Determines if a name is valid to be a folder name.
        /// </summary>
        public static bool IsValidItemName(string name) {
            // Whitespace-only names and names containing '/' or '\' are rejected; '/' would clash
            // with the separator in GetPath.
            return !string.IsNullOrEmpty(name) && name.Length <= MaxNameLength && name.Trim() != string.Empty && name.IndexOfAny(ForbiddenCharacters) == -1;
        }

        public static string ToString(ItemType itemType) {
            switch (itemType) {
                case ItemType.RssFeed:
                    return "RSS Feed";
                case ItemType.PodcastFeed:
                    return "Podcast Feed";
                default:
                    return itemType.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Determines if this is a parent of the supplied item.
        /// The determination is based only on the Parent property that
        /// is setup via the Insert and Remove calls.  This is important
        /// because a parent ID can be set to override the folder that
        /// will contains the item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool IsParentOf(Item item) {
            if (item == null) {
                throw new ArgumentNullException("item");
            }

            // avoid infinite loops
            if (this == item) { return false; }

            // search up the parent chain to the root.
            for (Item itemId = item.Parent; itemId != null; itemId = itemId.Parent) {
                if (itemId == this) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Id, ReferredObject, IsModified and Version are not copied, so the result stays a
        /// separate item; IsReadOnly is always cleared.
        /// </summary>
        public virtual void CopyTo(Item item) {
            // copy basic properties.
            item.Name = Name;
            item.Description = Description;
            item.Url = Url;
            item.Tooltip = Tooltip;
            item.MediaPaneUrl = MediaPaneUrl;
            item.LayoutXSL = LayoutXSL;
            item.StyleCSS = StyleCSS;
            item.DateCreated = DateCreated;
            item.DateModified = DateModified;
            item.IsReadOnly = false;
            item.CommunityId = CommunityId;
            item.ParentId = ParentId;
            item.SortOrder = SortOrder;
            item.ContextItemId = ContextItemId;
            item.Label = Label;
            item.Category = Category;
            item.DateLastUpdated = DateLastUpdated;
        }

        public virtual void DeepCopyTo(Item item) {
            CopyTo(item);

            // set additional items.
            item.Id = Id;
            item.ReferredObject = ReferredObject;
            item.IsModified = IsModified;
            item.Version = Version;
        }

        public Item Copy() {

            // CreateItem returns null for an unmapped type, which makes CopyTo throw on the null
            // target.
            Item item = Item.CreateItem(this.Type);
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Handy b/c it's an Item method.
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            Item item = Item.CreateItem(this.Type);
            DeepCopyTo(item);
            return item;
        }

        public static Item CreateItem(ItemType itemType) {
            switch (itemType) {
                case ItemType.AlertCategory:
                    // currently server only.
                    return new AlertCategory();
                case ItemType.AlertItem:
                    // currently server only.
                    return new AlertItem();
                case ItemType.Bookmark:
                    return new Bookmark();
                case ItemType.Community:
                    return new Community();
                case ItemType.Folder:
                    return new Folder();
                case ItemType.PodcastFeed:
                    return new PodcastFeed();
                case ItemType.PodcastItem:
                    return new PodcastItem();
                case ItemType.RssFeed:
                    return new RssFeed();
                case ItemType.RssItem:
                    return new RssItem();
                case ItemType.Search:
                    return new Search();
                case ItemType.WebNote:
                    return new WebNote();
            }

            return null;
        }

        /// <summary>
        /// Calculates the item path.
        /// </summary>
        /// <returns></returns>
        public string GetPath() {
            // Items in the hidden community report only their own name, with no parent chain.
            if (CommunityId == Community.HiddenCommunityId) {
                return Name;
            }

            // Both a ParentId and a linked Parent are needed to extend the path; an item without
            // either is a root.
            if (!ParentId.HasValue || Parent == null)
                return Name;

            // Example: a bookmark "News" in folder "Work" under community "Home" gives
            // "Home/Work/News".
            return Parent.GetPath() + '/' + Name;
        }

        public void Remove() {
            if (Parent != null) {
                // Uses ChildItems.Remove, which matches by Id through Equals; ParentId is left
                // unchanged.
                Parent.ChildItems.Remove(this);
                parent = null;
            }
        }

        public bool Equals(Item item) {
            if (item == null) return false;
            return this.Id == item.Id;
        }

        public override bool Equals(object obj) {
            return obj is Item && Equals((Item)obj);
        }

        public override int GetHashCode() {
            return this.Id.GetHashCode();
        }

        public static bool operator ==(Item left, Item right) {
            // The object casts avoid calling this operator again on null and recursing.
            if ((object)left == null) return (object)right == null;

            // necessary because -- "this" cannot be null in a static method 
            return left.Equals(right);
        }

        public static bool operator !=(Item left, Item right) {
            if ((object)left == null) return !((object)right == null);

            // necessary because -- "this" cannot be null in a static method 
            return !left.Equals(right);
        }
    }
}
