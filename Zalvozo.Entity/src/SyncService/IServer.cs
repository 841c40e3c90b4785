/*
 * Joins twelve interfaces into one server contract and adds two members, for reporting content and
 * for sending a friend referral.
 */
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    public interface IServer : IUpdateObserver, ITags, ISyncService, IRaiting, IConfiguration, IDownload, 
                                IProgramUpdate, ISearch, IShare, IFiltration, IComments, IInvitation
    {
        void ReportInappropriateContent(Item targetObject, string message);
        void SendToFriend(FriendReferral sendData);
    }
}
