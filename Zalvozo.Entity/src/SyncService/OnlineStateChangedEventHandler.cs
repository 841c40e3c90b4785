/*
 * Handler signature taking an ITicket sender and OnlineStateChangedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void OnlineStateChangedEventHandler(ITicket sender, OnlineStateChangedEventArgs e);
}
