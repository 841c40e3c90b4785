using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.CustomEvent"/> event.
    /// </summary>
    public class CustomEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Stays Guid.Empty when the parameterless constructor is used.
        /// </summary>
        private Guid pluginId;

        /// <summary>
        /// The parameterless constructor leaves PluginId as Guid.Empty. The setter allows the value
        /// to be filled in later.
        /// </summary>
        public CustomEventArgs() { }

        /// <summary>
        /// Creates new instance of the <see cref="CustomEventArgs"/>.
        /// </summary>
        /// <param name="pluginId">Plugin ID from registry.</param>
        public CustomEventArgs(Guid pluginId)
        {
            this.pluginId = pluginId;
        }

        /// <summary>
        /// Gets a plugin ID from registry.
        /// </summary>
        public Guid PluginId { get { return pluginId; } set { pluginId = value; } }

        /// <summary>
        /// A null lease means the object is never collected by lifetime expiry while its domain
        /// lives.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
