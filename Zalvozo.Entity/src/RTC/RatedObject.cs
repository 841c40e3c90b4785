/*
 * Defines two immutable serializable records of a rating. RatedObject ties the rating to an item's
 * ID and ItemType, and RatedUrl ties it to a URL string. Fields are readonly and are set only in
 * the constructors.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.RTC
{
    /// <summary>Represents a rated object.</summary>
    [Serializable]
    public class RatedObject
    {
        private readonly ItemType objectType;
        private readonly Guid objectId;
        private readonly int rating;

        /// <summary>
        /// The rating is an int stored without any range check; for example, 7 or -2 is kept as
        /// passed.
        /// </summary>
        public RatedObject(Guid objectId, ItemType objectType, int rating)
        {
            this.objectId = objectId;
            this.objectType = objectType;
            this.rating = rating;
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

        public int Rating
        {
            get
            {
                return rating;
            }
        }
    }

    [Serializable]
    public class RatedUrl
    {
        private readonly string url;
        private readonly int rating;

        /// <summary>
        /// Unlike CommentedUrl, there is no parameterless constructor, so every instance is made
        /// with an explicit URL and rating.
        /// </summary>
        public RatedUrl(string url, int rating)
        {
            this.url = url;
            this.rating = rating;
        }

        public string Url
        {
            get
            {
                return url;
            }
        }

        public int Rating
        {
            get
            {
                return rating;
            }
        }
    }
}
