/*
 * Handler signature taking an ITicket sender and ConfigurationChangedEventArgs.
 */
namespace Zalvozo.Entity.SyncService
{
    public delegate void ConfigurationChangedEventHandler(ITicket sender, ConfigurationChangedEventArgs e);
}
