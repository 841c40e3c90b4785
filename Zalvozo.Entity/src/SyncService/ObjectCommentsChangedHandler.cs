/*
 * Handler signature taking an ITicket sender and ObjectCommentsChangedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectCommentsChangedHandler(ITicket sender, ObjectCommentsChangedEventArgs e);
}
