using System;
using System.Collections.Generic;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the <see cref="SyncServiceController.ObjectCommentsChanged"/> event.
    /// </summary>
    public class ObjectCommentsChangedEventArgs : MarshalByRefObject
    {
        private readonly IList<Comment> comments;
        private readonly Item item;

        /// <summary>
        /// Counts only the top-level comments, which are the threads.
        /// </summary>
        private readonly int threadsCount;
        /// <summary>
        /// Counts all comments at every depth. The total is fixed at construction, so later edits
        /// to the list are not reflected.
        /// </summary>
        private readonly int overallCommentsCount;

        /// <summary>
        /// Creates new instance of the <see cref="ObjectCommentsChangedEventArgs"/>.
        /// </summary>
        /// <param name="item">Item to set comments.</param>
        /// <param name="comments">Comments to set.</param>
        public ObjectCommentsChangedEventArgs(Item item, IList<Comment> comments)
        {
            // Both arguments are checked here because the counts below read the comments list
            // straight away.
            if (item == null)
                throw new ArgumentNullException("item");

            if (comments == null)
                throw new ArgumentNullException("comments");

            this.item = item;
            this.comments = comments;

            // Example: two threads, one with three replies, gives threadsCount 2 and
            // overallCommentsCount 5.
            threadsCount = comments.Count;
            // The count starts from 0, the field's default value.
            CalculateCommentsCount(comments, ref overallCommentsCount);
        }

        /// <summary>
        /// Gets the comments list.
        /// </summary>
        public IList<Comment> Comments { get { return comments; } }

        /// <summary>
        /// Gets item that comments was changed.
        /// </summary>
        public Item Item { get { return item; } }

        public int ThreadsCount { get { return threadsCount; } }
        public int OverallCommentsCount { get { return overallCommentsCount; } }

        private static void CalculateCommentsCount(ICollection<Comment> sourceComments, ref int count)
        {
            // Adds this level, then recurses into replies. A null Comments list on any comment
            // throws NullReferenceException, and a very deep reply chain can overflow the stack.
            count = count + sourceComments.Count;
            foreach (Comment comment in sourceComments)
            {
                CalculateCommentsCount(comment.Comments, ref count);
            }
        }
    }
}
