using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.ObjectChanged"/> event.
    /// </summary>
    public class ObjectChangedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Both fields are set only in the constructor and are never replaced, though they are not
        /// readonly.
        /// </summary>
        private Item changedObject;
        private ObjectProperties changedProperties;

        /// <summary>
        /// Creates new instance of the <see cref="ObjectChangedEventArgs"/>.
        /// </summary>
        /// <param name="changedObject">The object being updated.</param>
        /// <param name="changedProperties">The properties are being updated.</param>
        public ObjectChangedEventArgs(Item changedObject, ObjectProperties changedProperties)
        {
            // Neither argument is checked, so subscribers may receive null.
            this.changedObject = changedObject;
            this.changedProperties = changedProperties;
        }

        /// <summary>
        /// Gets the object being updated.
        /// </summary>
        public Item ChangedObject { get { return changedObject; } }

        /// <summary>
        /// Gets the properties of the <see cref="ChangedObject"/> being updated.
        /// </summary>
        public ObjectProperties ChangedProperties { get { return changedProperties; } }

        /// <summary>
        /// A null lease keeps the remoted object alive as long as its domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
