/*
 * Handler signature taking an ITicket sender and ObjectPropertiesEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void ObjectPropertiesChangedHandler(ITicket sender, ObjectPropertiesEventArgs e);
}
