/*
 * Handler signature taking an ITicket sender and BannedUsersEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void BannedUsersChangedHandler(ITicket sender, BannedUsersEventArgs e);
}
