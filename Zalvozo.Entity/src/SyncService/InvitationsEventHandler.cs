/*
 * Handler signature taking an ITicket sender and InvitationsEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void InvitationsChangedHandler(ITicket sender, InvitationsEventArgs e);
}
