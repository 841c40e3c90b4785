/*
 * Handler signature taking an ITicket sender and SmartListChangedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void SmartListChangedHandler(ITicket sender, SmartListChangedEventArgs e);
}
