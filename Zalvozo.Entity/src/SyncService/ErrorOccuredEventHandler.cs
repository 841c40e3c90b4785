/*
 * Handler signature taking an ITicket sender and ErrorOccuredEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ErrorOccuredEventHandler(ITicket sender, ErrorOccuredEventArgs e);
}
