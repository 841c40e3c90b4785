/*
 * Contract for the community and account side of the server: joined communities, the user-settings
 * community, login and logout, the user alias, and lookup or refresh of single objects. Several
 * members return void, so any result they produce is not handed back through this interface.
 */
using System;
using System.Collections.Generic;

using Zalvozo.Entity.Objects;


namespace Zalvozo.Entity.SyncService
{
    public interface IConfiguration
    {
        IList<Community> Communities { get; }
        Community GetCommunity(Guid communityId);
        IList<string> DomainSearches { get; set; }

        #region Read-only properties
        /// <summary>
        /// The Community object denoting user setttings
        /// </summary>
        Community MyStuff { get; }

        /// <summary>
        /// The complete configuration settings
        /// </summary>
        Configuration Configuration { get; }
        #endregion
        void SetBrandedCommunity(Guid communityId);
        void RequestCommunityTreeUpdate(Guid communityId);
        /// <summary>
        /// Takes a list of community ids and reports a single bool for the whole list.
        /// </summary>
        bool JoinCommunities(IList<Guid> communityIdList);
        bool JoinCommunity(Guid communityId);
        bool JoinCommunity(Guid communityId, Guid invitationId);
        void LeaveCommunity(Guid communityId);
        bool LogOut();
        void LogIn(string strUser, string strPassword, bool retainHistory);
        void SetUserAlias(string alias);
        void GetObjectProperties(Item obj);
        Item GetObjectById(Guid objectId);
        void RefreshFeed(RssFeed obj);
    }
}
