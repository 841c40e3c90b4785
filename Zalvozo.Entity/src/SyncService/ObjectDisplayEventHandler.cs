/*
 * Handler signature taking an ITicket sender and ObjectDisplayEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectDisplayEventHandler(ITicket sender, ObjectDisplayEventArgs e);
}
