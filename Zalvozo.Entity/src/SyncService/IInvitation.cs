/*
 * Invitation and ban management for a community. Each operation comes in two forms: a blocking
 * form that returns its result, and an Async form that returns void.
 */
using System;
using Zalvozo.Entity.Invitations;
namespace Zalvozo.Entity.SyncService
{
    public interface IInvitation
    {
        string[] BanUsers(Guid communityId, string[] usernames, bool banAnonymousUsers);
        Guid CreateInvitation(Guid communityId, string name, bool isReusable);
        void DeactivateInvitation(Invitation invitation);
        /// <summary>
        /// Returns the banned user names and reports through the out flag whether anonymous users
        /// are banned too.
        /// </summary>
        string[] GetBannedUsers(Guid communityId, out bool areAnonymousUsersBanned);
        Invitation[] GetInvitations(Guid communityId);
        void SendInvitation(InvitationMessage invitationMessage);
        void UnbanUsers(Guid communityId, string[] usernames, bool unbanAnonymousUsers);

        /// <summary>
        /// The Async forms return nothing, so their results are not handed back through these
        /// methods.
        /// </summary>
        void BanUsersAsync(Guid communityId, string[] usernames, bool banAnonymousUsers);
        void CreateInvitationAsync(Guid communityId, string name, bool isReusable);
        /// <summary>
        /// Takes the community and invitation ids, while the blocking form takes an Invitation
        /// object.
        /// </summary>
        void DeactivateInvitationAsync(Guid communityId, Guid invitationId);
        void GetBannedUsersAsync(Guid communityId);
        void GetInvitationsAsync(Guid communityId);
        void SendInvitationAsync(Guid communityId, InvitationMessage invitationMessage);
        void UnbanUsersAsync(Guid communityId, string[] usernames, bool unbanAnonymousUsers);
    }
}
