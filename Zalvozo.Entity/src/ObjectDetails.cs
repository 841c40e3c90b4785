using System;
using System.Collections.Generic;

namespace Zalvozo.Entity
{
    /// <summary>
    /// Represents ratings,tags and comments associated with an object.
    /// </summary>
    public class ObjectDetails
    {
        // private memebers
        private readonly Ratings ratings;
        /// <summary>
        /// Ratings and tags are required and never null after construction. Every rating and tag
        /// accessor reads through them.
        /// </summary>
        private readonly Tags tags;
        /// <summary>
        /// The comment count is not range-checked, so a negative value is accepted.
        /// </summary>
        private readonly int commentsCount;

        #region Constructors
        /// <summary>
        /// Create new instance of the class.
        /// </summary>
        /// <param name="ratings">The object's user, community and world ratings.</param>
        /// <param name="tags">The object's user, recent and popular tags.</param>
        /// <param name="commentsCount">Number of the comments associated with the object.</param>
        public ObjectDetails(Ratings ratings, Tags tags, int commentsCount)
        {
            // Checked here so that the property getters below can read ratings and tags without
            // null checks.
            if (ratings == null)
                throw new ArgumentNullException("ratings");
            if (tags == null)
                throw new ArgumentNullException("tags");

            this.ratings = ratings;
            this.tags = tags;
            // UrlDetailsEventArgs always passes 0 for the comment count.
            this.commentsCount = commentsCount;
        }
        #endregion Constructors

        #region Properties with getters only

        /// <summary>
        /// Gets the ratings of the object.
        /// </summary>
        public Ratings Ratings { get { return ratings; } }

        /// <summary>
        /// Gets the user rating of the object.
        /// </summary>
        public int UserRating { get { return ratings.User; } }

        /// <summary>
        /// Gets the collection rating of the object.
        /// </summary>
        public double CommunityRating { get { return ratings.Community; } }

        /// <summary>
        /// Gets the world rating of the object.
        /// </summary>
        public double WorldRating { get { return ratings.World; } }

        /// <summary>
        /// Gets the tags list of the object defined by current user.
        /// </summary>
        public IList<Tag> UserTags { get { return tags.UserTags; } }

        /// <summary>
        /// Gets the recently used tags of the object.
        /// </summary>
        public IList<Tag> RecentTags { get { return tags.RecentTags; } }

        /// <summary>
        /// Gets the popular tags of the object.
        /// </summary>
        public IList<Tag> PopularTags { get { return tags.PopularTags; } }

        /// <summary>
        /// Gets the number of the comments associated with the object.
        /// </summary>
        public int CommentsCount { get { return commentsCount; } }
        #endregion
    }
}
