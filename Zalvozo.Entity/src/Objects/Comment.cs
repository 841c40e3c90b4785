using System.Collections.Generic;

namespace Zalvozo.Entity.Objects
{
    /// <summary>
    /// A comment on an object, with its replies
    /// </summary>
    public class Comment
    {
        private string author;
        private string subject;
        private readonly List<Comment> comments = new List<Comment>();

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// Replies to the comment; never null.
        /// </summary>
        public List<Comment> Comments
        {
            get { return comments; }
        }
    }
}
