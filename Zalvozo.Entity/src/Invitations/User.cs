/*
 * Serializable record of one invited user: the user name and when that user accepted. Both are
 * plain get/set fields, and DateAccepted stays DateTime.MinValue until it is assigned.
 */
using System;

namespace Zalvozo.Entity.Invitations
{
    /// <summary>
    /// Describes the invitations for a user
    /// </summary>
    [Serializable]
    public class User
    {
        #region Members
        private string username;
        private DateTime dateAccepted;
        #endregion

        #region Properties
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public DateTime DateAccepted
        {
            get { return dateAccepted; }
            set { dateAccepted = value; }
        }
        #endregion

        public User()
        {
        }
    }
}
