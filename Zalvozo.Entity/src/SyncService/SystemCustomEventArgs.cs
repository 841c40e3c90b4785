using System;
using Zalvozo.Entity.SyncService.Events;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Represents arguments for <see cref="SyncServiceController.SystemCustomEvent"/> event.
    /// </summary>
    public class SystemCustomEventArgs : CustomEventArgs
    {
        /// <summary>
        /// PluginId is always Guid.Empty for these arguments, which is what separates them from
        /// plugin events.
        /// </summary>
        private readonly SystemEvent systemEvent;
        /// <summary>
        /// With params, a call with no extra arguments gives an empty array, but a null can still
        /// be passed explicitly.
        /// </summary>
        private object[] data;

        /// <summary>
        /// Creates new instance of the <see cref="SystemCustomEventArgs"/>.
        /// </summary>
        /// <param name="systemEvent">A system event that caused the <see cref="SyncServiceController.SystemCustomEvent"/>.</param>
        /// <param name="data">A data associated with an event.</param>
        public SystemCustomEventArgs(SystemEvent systemEvent, params object[] data) : base(Guid.Empty)
        {
            // The base constructor has already fixed PluginId to Guid.Empty.
            this.systemEvent = systemEvent;
            // The array is stored by reference, so the caller and handlers share it.
            this.data = data;
        }

        /// <summary>
        /// Gets a system event that caused the <see cref="SyncServiceController.SystemCustomEvent"/>.
        /// </summary>
        public SystemEvent SystemEvent { get { return systemEvent; } }
        
        /// <summary>
        /// Gets a data associated with an event.
        /// </summary>
        public object[] Data { get { return data; } set { data = value; } }
    }
}
