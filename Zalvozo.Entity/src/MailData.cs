/*
 * A serializable bag of the fields for one mail message. Every field starts as null, and the
 * properties store and return values without any checks.
 */
using System;

namespace Zalvozo.Entity
{
    [Serializable()]
    public class MailData
    {
        #region Members
        string userName = null;
        string from = null;
        /// <summary>
        /// Null until set. The array is stored as given, so the caller and this object share it.
        /// </summary>
        string[] recipients = null;
        string subject = null;
        string senderName = null;
        string body = null;
        #endregion

        #region Properties
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string From
        {
            get { return from; }
            set { from = value; }
        }

        public string[] Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }
        #endregion
    }
};
