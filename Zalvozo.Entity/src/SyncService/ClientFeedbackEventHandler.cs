/*
 * Handler signature taking an ITicket sender and ClientFeedbackEventArgs.
 */
using Zalvozo.Entity.SyncService.Events;
namespace Zalvozo.Entity.SyncService
{
    public delegate void ClientFeedbackEventHandler(ITicket sender, ClientFeedbackEventArgs e);
}
