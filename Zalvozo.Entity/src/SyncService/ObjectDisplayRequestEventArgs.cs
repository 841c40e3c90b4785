using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.ObjectDisplayRequest"/> event.
    /// </summary>
    public class ObjectDisplayRequestEventArgs : MarshalByRefObject
    {
        private Item item;

        /// <summary>
        /// The item is not checked and may be null.
        /// </summary>
        public ObjectDisplayRequestEventArgs(Item item)
        {
            this.item = item;
        }

        /// <summary>
        /// Gets an object thas needs display.
        /// </summary>
        public Item Item { get { return item; } }

        /// <summary>
        /// A null lease means no lifetime expiry for this remoted object.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
