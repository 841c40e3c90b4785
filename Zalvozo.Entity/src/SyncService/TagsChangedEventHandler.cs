/*
 * Handler signature taking an ITicket sender and TagsEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void TagsChangedEventHandler(ITicket sender, TagsEventArgs e);
}
