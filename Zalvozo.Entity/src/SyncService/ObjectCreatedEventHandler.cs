/*
 * Handler signature taking an ITicket sender and ObjectCreatedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectCreatedEventHandler(ITicket sender, ObjectCreatedEventArgs e);
}
