/*
 * Wraps one ObjectDetails and a success flag for details events. Every rating, tag and
 * comment-count property forwards to that wrapped instance, so the values seen here are exactly
 * those ObjectDetails reports.
 */
using System;
using System.Collections.Generic;

namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Arguments of <see cref="ObjectDetailsEventArgs"/> and <see cref="UrlDetailsEventArgs"/> event.
    /// </summary>
    public class DetailsEventArgs : EventArgs
    {
        private readonly ObjectDetails details;
        private readonly bool isSucceeded;

        /// <summary>
        /// Builds the ObjectDetails itself, so a null ratings or tags throws ArgumentNullException
        /// from the ObjectDetails constructor before this instance exists.
        /// </summary>
        public DetailsEventArgs(Ratings ratings, Tags tags, int commentsCount, bool isSucceeded)
            : this(new ObjectDetails(ratings, tags, commentsCount), isSucceeded) { }

        /// <summary>
        /// Details is stored without a null check; with null details, ObjectDetails returns null
        /// and every forwarding property below throws NullReferenceException.
        /// </summary>
        public DetailsEventArgs(ObjectDetails details, bool isSucceeded)
        {
            this.details = details;
            this.isSucceeded = isSucceeded;
        }

        #region Properties with getters only
        /// <summary>
        /// Returns the flag that specifies if request was succeeded on the server side.
        /// </summary>
        public bool IsSuccceeded { get { return isSucceeded; } }

        /// <summary>
        /// These getters read through details on each access rather than caching, so they show
        /// whatever the wrapped Ratings and Tags objects hold at read time.
        /// </summary>
        public Ratings Ratings { get { return details.Ratings; } }

        public int UserRating { get { return details.UserRating; } }

        public double CommunityRating { get { return details.CommunityRating; } }

        public double WorldRating { get { return details.WorldRating; } }

        public IList<Tag> UserTags { get { return details.UserTags; } }

        public IList<Tag> RecentTags { get { return details.RecentTags; } }

        public IList<Tag> PopularTags { get { return details.PopularTags; } }

        public int CommentsCount { get { return details.CommentsCount; } }

        public ObjectDetails ObjectDetails { get { return details; } }

        #endregion Properties with getters only
    }
}
