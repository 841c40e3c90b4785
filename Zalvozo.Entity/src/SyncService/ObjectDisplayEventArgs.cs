using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the Display Object event.
    /// </summary>
    public class ObjectDisplayEventArgs : MarshalByRefObject
    {
        /// <summary>
        /// Only Priority can be changed after construction. The object to display is fixed.
        /// </summary>
        private Item objectToDisplay;
        /// <summary>
        /// Starts at 0 until a handler or the raiser sets it.
        /// </summary>
        private double priority;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="objectToDisplay">Object to be displayed.</param>
        public ObjectDisplayEventArgs(Item objectToDisplay)
        {
            this.objectToDisplay = objectToDisplay;
        }

        #region Properties with getters only
        /// <summary>
        /// Returns the object to display.
        /// </summary>
        public Item ObjectToDisplay { get { return objectToDisplay; } }

        /// <summary>
        /// Priority is settable even though it sits in the getters-only region.
        /// </summary>
        public double Priority { get { return priority; } set { priority = value; } }

        #endregion Properties with getters only

        /// <summary>
        /// A null lease keeps the remoted object alive as long as its host domain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
