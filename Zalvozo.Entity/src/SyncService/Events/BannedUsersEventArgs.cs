using System;

namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Arguments of the Banned Users List changed event.
    /// </summary>
    public class BannedUsersEventArgs : EventArgs
    {
        // private data
        private readonly Guid communityId;
        /// <summary>
        /// The array is stored as given, without a copy or a null check, so changes by the caller
        /// or a handler show through.
        /// </summary>
        private readonly string[] bannedUsers;
        private readonly bool areAnonymousUsersBanned;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="communityId">Collection's id of the blocked users.</param>
        /// <param name="bannedUsers">Array of banned users names.</param>
        /// <param name="areAnonymousUsersBanned">Defies whether anonymous users are banned.</param>
        public BannedUsersEventArgs(Guid communityId, string[] bannedUsers, bool areAnonymousUsersBanned)
        {
            this.communityId = communityId;
            // The reference is kept as it is and may be null.
            this.bannedUsers = bannedUsers;
            this.areAnonymousUsersBanned = areAnonymousUsersBanned;
        }

        #region Properties with getters only
        /// <summary>
        /// Collection's id of the blocked users.
        /// </summary>
        public Guid CommunityId { get { return communityId; } }

        /// <summary>
        /// Array of banned users names.
        /// </summary>
        public string[] BannedUsers { get { return bannedUsers; } }

        /// <summary>
        /// Defies whether anonymous users are banned.
        /// </summary>
        public bool AreAnonymousUsersBanned { get { return areAnonymousUsersBanned; } }

        #endregion Properties with getters only
    }
}
