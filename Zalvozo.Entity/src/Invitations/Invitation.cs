/*
 * A serializable record of one invitation to a community, covering its status, reuse flag,
 * message, who accepted it, and when it was created and changed. Every property reads and writes
 * its field directly, with no validation and no automatic update of DateModified.
 */
using System;

namespace Zalvozo.Entity.Invitations
{
    [Serializable]
	public class Invitation
	{
        private Guid id;
		private Guid communityId;
		private string name;
        private InvitationStatus status;
        private bool isReusable;
		private InvitationMessage message;
		/// <summary>
		/// Null until assigned. The getter hands out the stored array itself, so changes to its
		/// elements are seen by the invitation.
		/// </summary>
		private User[] usersAccepted;
        /// <summary>
        /// Counted separately from UsersAccepted, and nothing here keeps the two counts in step.
        /// </summary>
        private int anonymousUsersAccepted;
		/// <summary>
		/// Both dates are DateTime.MinValue until they are set.
		/// </summary>
		private DateTime dateCreated;
		private DateTime dateModified;

		#region Public Properties

		public Guid Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public Guid CommunityId
		{
			get
			{
				return communityId;
			}
			set
			{
				communityId = value;
			}
		}

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public InvitationStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

		public bool IsReusable
		{
			get
			{
				return isReusable;
			}
			set
			{
				isReusable = value;
			}
		}

		public InvitationMessage Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		public User[] UsersAccepted
		{
			get
			{
				return usersAccepted;
			}
			set
			{
				usersAccepted = value;
			}
		}

        public int AnonymousUsersAccepted
        {
            get
            {
                return anonymousUsersAccepted;
            }
            set
            {
                anonymousUsersAccepted = value;
            }
        }

		public DateTime DateCreated
		{
			get
			{
				return dateCreated;
			}
			set
			{
				dateCreated = value;
			}
		}

		public DateTime DateModified
		{
			get
			{
				return dateModified;
			}
			set
			{
				dateModified = value;
			}
		}


		#endregion
	}
}
