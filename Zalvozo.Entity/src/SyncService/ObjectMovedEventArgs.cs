using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the <see cref="SyncServiceController.ObjectMoved"/> event.
    /// </summary>
    public class ObjectMovedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Both fields are readonly. The new parent is not stored here.
        /// </summary>
        private readonly Item movedItem;
        private readonly ItemContainer oldParent;

        /// <summary>
        /// Creates new instance of the <see cref="ObjectMovedEventArgs"/>.
        /// </summary>
        /// <param name="movedItem">Object that was moved to the new container.</param>
        /// <param name="oldParent">A container that contained the <see cref="MovedItem"/> before it was moved.</param>
        public ObjectMovedEventArgs(Item movedItem, ItemContainer oldParent) 
        {
            // Neither argument is checked, so oldParent may be null.
            this.movedItem = movedItem;
            this.oldParent = oldParent;
        }

        /// <summary>
        /// Gets an object that was moved to the new container.
        /// </summary>
        public Item MovedItem { get { return movedItem; } }

        /// <summary>
        /// Gets the object's parent before the objest was moved.
        /// </summary>
        public ItemContainer OldParent { get { return oldParent; } }
    }
}
