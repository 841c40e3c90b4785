using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the Ratings changed event.
    /// </summary>
    public class RatingsEventArgs : MarshalByRefObject
    {
        // private data
        private readonly Guid objectId;
        /// <summary>
        /// Id and type together identify the object whose ratings changed.
        /// </summary>
        private readonly ItemType objectType;
        /// <summary>
        /// Stored as given and may be null. No check is made here, unlike in ObjectDetails.
        /// </summary>
        private readonly Ratings ratings;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="objectId">An object's id.</param>
        /// <param name="objectType">An object's type.</param>
        /// <param name="ratings">An object's ratings.</param>
        public RatingsEventArgs(Guid objectId, ItemType objectType, Ratings ratings)
        {
            // No values are checked. Guid.Empty and a null ratings object are accepted.
            this.objectId = objectId;
            this.objectType = objectType;
            this.ratings = ratings;
        }

        #region Properties with getters only

        /// <summary>
        /// An object's id.
        /// </summary>
        public Guid ObjectId { get { return objectId; } }

        /// <summary>
        /// An object's type.
        /// </summary>
        public ItemType ObjectType { get { return objectType; } }
        /// <summary>
        /// An object's ratings.
        /// </summary>
        public Ratings Ratings { get { return ratings; } }

        #endregion Properties with getters only

    }
}
