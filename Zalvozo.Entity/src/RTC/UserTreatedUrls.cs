/*
 * Groups one user's commented, rated and tagged URLs into an immutable serializable bundle, the
 * URL counterpart of UserTreatedObjects.
 */
using System;

namespace Zalvozo.Entity.RTC
{
    /// <summary>Represents treated items for a particular user.</summary>
    [Serializable]
    public class UserTreatedUrls
    {
        private readonly CommentedUrl[] commentedUrls;
        private readonly RatedUrl[] ratedUrls;
        private readonly TaggedUrl[] taggedUrls;

        /// <summary>
        /// The arrays are stored as passed, without copying or null checks, so the getters return
        /// the caller's own arrays.
        /// </summary>
        public UserTreatedUrls(CommentedUrl[] commentedUrls, RatedUrl[] ratedUrls, TaggedUrl[] taggedUrls)
        {
            this.commentedUrls = commentedUrls;
            this.ratedUrls = ratedUrls;
            this.taggedUrls = taggedUrls;
        }

        public CommentedUrl[] CommentedUrls
        {
            get
            {
                return commentedUrls;
            }
        }

        public RatedUrl[] RatedUrls
        {
            get
            {
                return ratedUrls;
            }
        }

        public TaggedUrl[] TaggedUrls
        {
            get
            {
                return taggedUrls;
            }
        }
    }
}
