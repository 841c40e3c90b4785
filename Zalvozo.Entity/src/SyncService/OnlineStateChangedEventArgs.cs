using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguemnt of <see cref="SyncServiceController.OnlineStateChanged"/> event.
    /// </summary>
    public class OnlineStateChangedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// The state is fixed when the object is constructed.
        /// </summary>
        private readonly OnlineState onlineState;

        /// <summary>
        /// Creates new instance of the <see cref="OnlineStateChangedEventArgs"/>.
        /// </summary>
        /// <param name="onlineState">State to set.</param>
        public OnlineStateChangedEventArgs(OnlineState onlineState)
        {
            // The value is stored as given and never changed afterwards.
            this.onlineState = onlineState;
        }

        /// <summary>
        /// Gets a current online state of the application.
        /// </summary>
        public OnlineState OnlineState { get { return onlineState; } }

        /// <summary>
        /// A null lease keeps the remoted object alive for the life of its domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
