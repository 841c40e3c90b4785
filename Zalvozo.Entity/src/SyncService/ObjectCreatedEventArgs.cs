using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.ObjectCreated"/> event.
    /// </summary>
    public class ObjectCreatedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only.
        /// </summary>
        private Item createdObject;

        /// <summary>
        /// Creates new instance of the <see cref="ObjectCreatedEventArgs"/>.
        /// </summary>
        /// <param name="createdObject">The object that was created.</param>
        public ObjectCreatedEventArgs(Item createdObject)
        {
            // The reference is not checked, so it may be null.
            this.createdObject = createdObject;
        }

        /// <summary>
        /// Gets an object that was created.
        /// </summary>
        public Item CreatedObject { get { return createdObject; } }

        /// <summary>
        /// A null lease means no lifetime expiry while the domain lives.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
