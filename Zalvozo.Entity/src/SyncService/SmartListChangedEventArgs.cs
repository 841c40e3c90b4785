using System;
using Zalvozo.Entity.SyncService.Filtration;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.SmartListChanged"/> event.
    /// </summary>
    public class SmartListChangedEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Unlike most of these argument types, this one keeps a setter for its value.
        /// </summary>
        private SmartListType smartListType;

        /// <summary>
        /// Creates new instance of the <see cref="SmartListChangedEventArgs"/>.
        /// </summary>
        public SmartListChangedEventArgs(SmartListType smartListType)
        {
            // The value is stored as given, with no check.
            this.smartListType = smartListType;
        }

        /// <summary>
        /// Gets a <see cref="SmartListType"/> that specifies a smart list that was changed.
        /// </summary>
        public SmartListType SmartListType { get { return smartListType; } set { smartListType = value; } }
    }
}
