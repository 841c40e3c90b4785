/*
 * Handler signature taking an ITicket sender and ObjectDetailsEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectDetailsChangedEventHandler(ITicket sender, ObjectDetailsEventArgs e);
}
