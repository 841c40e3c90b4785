/*
 * One method that takes a ticket and a flag named ignoreSkipVersions.
 */
namespace Zalvozo.Entity.SyncService
{
    public interface IProgramUpdate
    {
        void UpdateZalvozo(ITicket ticket, bool ignoreSkipVersions);
    }
}
