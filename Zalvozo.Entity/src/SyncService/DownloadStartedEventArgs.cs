using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.DownloadStarted"/> event.
    /// </summary>
    public class DownloadStartedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Holds the item reference as passed in, and it may be null.
        /// </summary>
        private Item item;

        /// <summary>
        /// Creates new instance of the <see cref="DownloadStartedEventArgs"/>.
        /// </summary>
        /// <param name="item">Item to download.</param>
        public DownloadStartedEventArgs(Item item)
        {
            this.item = item;
        }

        /// <summary>
        /// Gets a downloading item.
        /// </summary>
        public Item Item { get { return item; } }

        /// <summary>
        /// A null lease keeps the remoted arguments alive for the whole life of the domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
