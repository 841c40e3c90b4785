using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the <see cref="SyncServiceController.ObjectDeleted"/> event.
    /// </summary>
    public class ObjectDeletedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// The deleted item is still reachable through this reference. The old parent tells where
        /// it was removed from.
        /// </summary>
        private readonly Item deletedObject;
        private readonly ItemContainer oldParent;

        /// <summary>
        /// Creates new instance of the <see cref="ObjectDeletedEventArgs"/>.
        /// </summary>
        /// <param name="deletedObject">Object that was deleted.</param>
        /// <param name="oldParent">Parent of the deleted object.</param>
        public ObjectDeletedEventArgs(Item deletedObject, ItemContainer oldParent)
        {
            // Neither value is checked, so oldParent may be null.
            this.deletedObject = deletedObject;
            this.oldParent = oldParent;
        }

        /// <summary>
        /// Gets an object that was deleted.
        /// </summary>
        public Item DeletedObject { get { return deletedObject; } }

        /// <summary>
        /// Gets an object that contained the <see cref="DeletedObject"/> before it was deleted.
        /// </summary>
        public ItemContainer OldParent { get { return oldParent; } }
    }
}
