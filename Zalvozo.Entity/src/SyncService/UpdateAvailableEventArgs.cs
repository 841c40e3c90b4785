using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.UpdateAvailable"/> event.
    /// </summary>
    public class UpdateAvailableEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// The version, link and update type are fixed. Only IsUpdateRequested is written back by
        /// subscribers.
        /// </summary>
        private readonly Version newVersion;
        private readonly string whatsNewLink;
        private readonly UpdateType updateType;
        /// <summary>
        /// Starts false. A subscriber sets it to true to request the update.
        /// </summary>
        private bool isUpdateRequested;

        /// <summary>
        /// Creates new instance of the <see cref="UpdateAvailableEventArgs"/>.
        /// </summary>
        /// <param name="newVersion">New version number.</param>
        /// <param name="updateType">Update type.</param>
        /// <param name="whatsNewLink">What's New page.</param>
        public UpdateAvailableEventArgs(Version newVersion, UpdateType updateType, string whatsNewLink)
        {
            // None of the values are checked, so the link and version may be null.
            this.newVersion = newVersion;
            this.updateType = updateType;
            this.whatsNewLink = whatsNewLink;
        }

        /// <summary>
        /// Gets new version string.
        /// </summary>
        public Version NewVersion { get { return newVersion; } }

        /// <summary>
        /// Gets the URL for What's New page.
        /// </summary>
        public string WhatsNewLink { get { return whatsNewLink; } }

        /// <summary>
        /// Gets or sets value that specifies whether or not subscriber is requested update.
        /// </summary>
        public bool IsUpdateRequested { get { return isUpdateRequested; } set { isUpdateRequested = value; } }

        /// <summary>
        /// Gets a <see cref="UpdateType"/> of the update.
        /// </summary>
        public UpdateType UpdateType { get { return updateType; } }

        /// <summary>
        /// A null lease keeps the object alive, so the raiser can read IsUpdateRequested back after
        /// remote handlers run.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
