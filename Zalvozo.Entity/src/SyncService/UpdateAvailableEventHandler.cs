/*
 * Handler signature taking an ITicket sender and UpdateAvailableEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void UpdateAvailableEventHandler(ITicket sender, UpdateAvailableEventArgs e);
}
