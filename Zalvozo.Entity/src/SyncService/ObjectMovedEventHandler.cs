/*
 * Handler signature taking an ITicket sender and ObjectMovedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectMovedEventHandler(ITicket sender, ObjectMovedEventArgs e);
}
