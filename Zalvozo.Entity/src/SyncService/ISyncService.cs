/*
 * Liveness and online flags, adding and removing ticket references, and a data synchronization
 * trigger.
 */
namespace Zalvozo.Entity.SyncService
{
    public interface ISyncService
    {
        bool IsAlive { get; }
        void SetReference(ITicket ticket);
        void DeleteReference(ITicket ticket);
        void SynchronizeData();


        bool IsOnline { get; }
    }
}
