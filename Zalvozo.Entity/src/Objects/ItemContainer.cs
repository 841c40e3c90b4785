using System;
using System.Collections.Generic;
using Zalvozo.Util;

namespace Zalvozo.Entity.Objects {
    /// <summary>
    /// Base class for item containers like Collections and Folders.
    ///
    /// Since the Community and Item Element trees so closely
    /// match the Folder and Custom Element trees, common code can be
    /// factored out.
    /// </summary>
    public abstract class ItemContainer : Item {
        /// <summary>
        /// The item  for the element.
        /// This interface can be overriden.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public abstract List<Item> ChildItems {
            get;
        }

        public virtual int InsertChild(int index, Item item) {
            // Setting Parent also sets ParentId and CommunityId; assigning ParentId again here
            // keeps it set even if a subclass overrides Parent.
            item.Parent = this;
            item.ParentId = this.Id;
            // -1 means append; any other value must be within 0..Count or List.Insert throws.
            if (-1 == index) {
                index = ChildItems.Count;
            }

            ChildItems.Insert(index, item);

            return index;
        }

        public virtual int Count {
            get {
                return ChildItems.Count;
            }
        }

        public virtual int InsertChild(Item item) {
            return InsertChild(-1, item);
        }

        public virtual Item DeleteChild(int index) {
            Item item = ChildItems[index];
            DeleteChild(item);
            return item;
        }

        public virtual Item DeleteChild(Item item) {
            // Matching uses Item.Equals, so any item with the same Id is removed; the removed
            // item's Parent is not cleared.
            if (!ChildItems.Remove(item)) {
                throw new ArgumentOutOfRangeException();
            }

            return item;
        }

        public Item FindChild(Guid objectId) {
            for (int i = 0; i < ChildItems.Count; i++) {
                Item item = ChildItems[i];

                // Depth-first search: a direct child is checked before its descendants, and the
                // first match is returned.
                if (item.Id == objectId) {
                    return item;
                }

                ItemContainer items = item as ItemContainer;

                if (null != items) {
                    item = items.FindChild(objectId);

                    if (null != item) {
                        return item;
                    }
                }
            }

            return null;
        }

        public override void CopyTo(Item item) {
            if (!(item is ItemContainer)) {
                // Only container-to-container copies are allowed; child items are not copied.
                throw new TypeLoadException();
            }

            base.CopyTo(item);
        }

        protected List<Item> childItems = new List<Item>();
    }
}
