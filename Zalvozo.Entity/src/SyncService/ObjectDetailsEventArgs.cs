/*
 * Adds the item the details belong to on top of DetailsEventArgs; both constructors end in the
 * base constructor, and the first builds ObjectDetails from ratings, tags and comment count.
 */
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of <see cref="SyncServiceController.ObjectDetails"/> event.
    /// </summary>
    public class ObjectDetailsEventArgs : Events.DetailsEventArgs
    {
        private readonly Item obj;

        public ObjectDetailsEventArgs(Item obj, Ratings ratings, Tags tags, int commentsCount, bool isSucceeded)
            : this(obj, new ObjectDetails(ratings, tags, commentsCount), isSucceeded) { }

        public ObjectDetailsEventArgs(Item obj, ObjectDetails details, bool isSucceeded)
            : base(details, isSucceeded)
        {
            this.obj = obj;
        }

        public Item Item { get { return obj; } }
    }
}
