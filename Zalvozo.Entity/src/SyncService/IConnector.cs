/*
 * Pairs Register and Unregister calls, each taking an ISyncService instance.
 */
namespace Zalvozo.Entity.SyncService
{
    public interface IConnector
    {
        void Register(ISyncService server);
        void Unregister(ISyncService server);
    }
}
