/*
 * Extends ITicket with four callbacks whose signatures match the update-available, error,
 * update-unavailable and out-of-date handler delegates.
 */
using System;
namespace Zalvozo.Entity.SyncService
{
    public interface IInfoTicket : ITicket
    {
        void OnUpdateAvailable(ITicket sender, UpdateAvailableEventArgs e);
        void OnErrorOccured(ITicket sender, ErrorOccuredEventArgs e);
        void OnUpdateUnavailable(ITicket sender, EventArgs e);
        void OnAnywhereDataOutOfDate(ITicket sender, AnywhereDataOutOfDateEventArgs e);
    }
}
