/*
 * Handler signature taking an ITicket sender and DownloadStartedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void DownloadStartedEventHandler(ITicket sender, DownloadStartedEventArgs e);
}
