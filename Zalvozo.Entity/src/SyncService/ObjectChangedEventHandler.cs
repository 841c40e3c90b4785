/*
 * Handler signature taking an ITicket sender and ObjectChangedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectChangedEventHandler(ITicket sender, ObjectChangedEventArgs e);
}
