/*
 * Defines two serializable tag records. TaggedObject links a tag array to an item's ID and
 * ItemType, and TaggedUrl links one to a URL string. Fields are readonly and are set only by the
 * constructors.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.RTC
{
    /// <summary>Represents a tagged object.</summary>
    [Serializable]
    public class TaggedObject
    {
        private readonly ItemType objectType;
        private readonly Guid objectId;
        private readonly string[] tags;

        public TaggedObject(Guid objectId, ItemType objectType, string[] tags)
        {
            this.objectId = objectId;
            this.objectType = objectType;
            // The array is stored by reference, not copied. Later changes to its elements, made
            // through the caller's reference or the getter's, show in both places.
            this.tags = tags;
        }

        public ItemType ObjectType
        {
            get
            {
                return objectType;
            }
        }

        public Guid ObjectId
        {
            get
            {
                return objectId;
            }
        }
        public string[] Tags
        {
            get
            {
                return tags;
            }
        }
    }

    [Serializable]
    public class TaggedUrl
    {
        private readonly string url;
        private readonly string[] tags;

        public TaggedUrl(string url, string[] tags)
        {
            this.url = url;
            // As in TaggedObject, the tags array is shared with the caller rather than copied.
            this.tags = tags;
        }

        public string Url
        {
            get
            {
                return url;
            }
        }
        public string[] Tags
        {
            get
            {
                return tags;
            }
        }
    }
}
