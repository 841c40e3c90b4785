/*
 * Handler signature taking an ITicket sender and AnywhereDataOutOfDateEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void AnywhereDataOutOfDateEventHandler(ITicket sender, AnywhereDataOutOfDateEventArgs e);
}
