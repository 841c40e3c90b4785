/*
 * Handler signature taking an ITicket sender and UrlDetailsEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void UrlDetailsChangedEventHandler(ITicket sender, UrlDetailsEventArgs e);
}
