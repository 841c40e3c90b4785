/*
 * Handler signature taking an ITicket sender and SystemCustomEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void CustomEventHandler(ITicket sender, SystemCustomEventArgs e);
}
