/*
 * Carries a writable ReplaceData choice, true unless a handler sets it false, as a
 * MarshalByRefObject whose remoting lease never expires.
 */
using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.AnywhereDataOutOfDate"/> event.
    /// </summary>
    public class AnywhereDataOutOfDateEventArgs : MarshalByRefObject
    {
        private bool replaceData = true;
        public bool ReplaceData { get { return replaceData; } set { replaceData = value; } }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoted instance alive until its application domain unloads.
            return null;
        }
    }
}
