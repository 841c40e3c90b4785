using System;
using Zalvozo.Entity.Invitations;

namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Arguments of the Active Invitations changed event.
    /// </summary>
    public class InvitationsEventArgs : EventArgs
    {
        // private data
        private readonly Guid communityId;
        /// <summary>
        /// Stored by reference without copying, so the array may be null or may be changed by the
        /// caller afterwards.
        /// </summary>
        private readonly Invitation[] invitations;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="communityId">Collection's id of the invitations.</param>
        /// <param name="invitations">Array of <see cref="Invitations.Invitation"/> objects.</param>
        public InvitationsEventArgs(Guid communityId, Invitation[] invitations)
        {
            // The collection id is kept as a plain Guid. Guid.Empty is not rejected.
            this.communityId = communityId;
            this.invitations = invitations;
        }

        #region Properties with getters only
        /// <summary>
        /// Collection's id of the invitations.
        /// </summary>
        public Guid CommunityId { get { return communityId; } }

        /// <summary>
        /// Array of <see cref="Invitations.Invitation"/> objects.
        /// </summary>
        public Invitation[] Invitations { get { return invitations; } }
        #endregion Properties with getters only
    }
}
