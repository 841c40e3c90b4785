/*
 * Handler signature taking an ITicket sender and ObjectDeletedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectDeletedEventHandler(ITicket sender, ObjectDeletedEventArgs e);
}
