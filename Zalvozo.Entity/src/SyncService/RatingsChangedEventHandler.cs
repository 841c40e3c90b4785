/*
 * Handler signature taking an ITicket sender and RatingsEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void RatingsChangedEventHandler(ITicket sender, RatingsEventArgs e);
}
