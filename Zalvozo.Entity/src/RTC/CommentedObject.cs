/*
 * Defines two immutable serializable records of comment totals. CommentedObject ties a count to an
 * item's ID and ItemType, and CommentedUrl ties one to a URL. Every field is readonly and is set
 * only by a constructor.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.RTC
{
    /// <summary>Represents a comment object.</summary>
    [Serializable]
    public class CommentedObject
    {
        private readonly ItemType objectType;
        private readonly Guid objectId;
        private readonly int commentCount;

        /// <summary>
        /// Nothing is checked, so any count, including a negative one, is kept as given.
        /// </summary>
        public CommentedObject(Guid objectId, ItemType objectType, int commentCount)
        {
            this.objectId = objectId;
            this.objectType = objectType;
            this.commentCount = commentCount;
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

        public int CommentCount
        {
            get
            {
                return commentCount;
            }
        }
    }

    [Serializable]
    public class CommentedUrl
    {
        private readonly string url;
        private readonly int commentCount;

        /// <summary>
        /// Because the fields are readonly, an instance built here keeps a null Url and a
        /// CommentCount of 0 for its whole life.
        /// </summary>
        public CommentedUrl()
        {
        }

        public CommentedUrl(string url, int commentCount)
        {
            this.url = url;
            this.commentCount = commentCount;
        }

        public string Url
        {
            get
            {
                return url;
            }
        }

        public int CommentCount
        {
            get
            {
                return commentCount;
            }
        }
    }
}
