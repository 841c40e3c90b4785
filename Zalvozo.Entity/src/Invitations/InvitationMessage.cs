using System;

namespace Zalvozo.Entity.Invitations {
    /// <summary>
    /// Thin class useful for moving Invitations around
    /// </summary>
    [Serializable()]
    public class InvitationMessage {
        /// <summary>
        /// All fields are plain values with no validation, so the class can be serialized and
        /// passed across boundaries as is.
        /// </summary>
        private Guid invitationId;
        /// <summary>
        /// Stored as one string; the class does no splitting or checking of the recipient list.
        /// </summary>
        private string recipients;
        private string subject;
        private string senderName;
        private string body;
        private DateTime dateCreated;
        private DateTime dateModified;

        /// <summary>
        /// Gets or sets the InvitationId.
        /// </summary>
        public Guid InvitationId {
            get { return this.invitationId; }
            set { this.invitationId = value; }
        }
        /// <summary>
        /// Gets or sets the Recipients.
        /// </summary>
        public string Recipients {
            get { return this.recipients; }
            set { this.recipients = value; }
        }
        /// <summary>
        /// Gets or sets the Subject.
        /// </summary>
        public string Subject {
            get { return this.subject; }
            set { this.subject = value; }
        }
        /// <summary>
        /// Gets or sets the SenderName.
        /// </summary>
        public string SenderName {
            get { return this.senderName; }
            set { this.senderName = value; }
        }
        /// <summary>
        /// Gets or sets the Body.
        /// </summary>
        public string Body {
            get { return this.body; }
            set { this.body = value; }
        }

        /// <summary>
        /// Neither date is set automatically here; both stay at DateTime.MinValue until a caller
        /// assigns them.
        /// </summary>
        public DateTime DateCreated {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        public DateTime DateModified {
            get { return dateModified; }
            set { dateModified = value; }
        }
    }
}
