using System;
using System.Collections.Generic;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the Tags changed event.
    /// </summary>
    public class TagsEventArgs : MarshalByRefObject
    {
        // private data
        private readonly Guid objectId;
        /// <summary>
        /// Id and type together identify the object whose tags changed.
        /// </summary>
        private readonly ItemType objectType;
        /// <summary>
        /// The list is stored without copying and may be null.
        /// </summary>
        private readonly IList<Tag> tags;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="objectId">An object's id.</param>
        /// <param name="objectType">An object's type.</param>
        /// <param name="tags">An object's tags.</param>
        public TagsEventArgs(Guid objectId, ItemType objectType, IList<Tag> tags)
        {
            // No argument is checked.
            this.objectId = objectId;
            this.objectType = objectType;
            this.tags = tags;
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
        /// An object's tags.
        /// </summary>
        public IList<Tag> Tags { get { return tags; } }
        #endregion Properties with getters only

    }
}
