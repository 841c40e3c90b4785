using System.Collections.Generic;
using System.Xml;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity {
    /// <summary>
    /// Details for any list.
    /// </summary>
    public class ObjectDetailsAll {
        private readonly DetailTypes detailTypes;
        private Ratings ratings;
        private Tags tags;
        private List<Comment> comments;
        private int commentsCount;
        private readonly XmlNode nodeXml;

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="detailTypes"></param>
        /// <param name="nodeXml"></param>
        public ObjectDetailsAll(DetailTypes detailTypes, XmlNode nodeXml) {
            // Ratings, tags and comments are not read from nodeXml here; they stay null until set
            // through their properties.
            this.detailTypes = detailTypes;
            this.nodeXml = nodeXml;
        }

        /// <summary>
        /// Gets the detail types in the instance.
        /// </summary>
        public DetailTypes DetailTypes {
            get { return detailTypes; }
        }

        /// <summary>
        /// Gets the root XmlNode.
        /// </summary>
        public XmlNode Xml {
            get { return nodeXml; }
        }

        /// <summary>
        /// Ratings applied to the item.
        /// </summary>
        public Ratings Ratings {
            get { return ratings; }
            set {
                ratings = value;
            }
        }

        /// <summary>
        /// Tags applied to the item.
        /// </summary>
        public Tags Tags {
            get { return tags; }
            set {
                tags = value;
            }
        }

        /// <summary>
        /// Comments in reply to the item.
        /// </summary>
        public List<Comment> Comments {
            get { return comments; }
            set {
                comments = value;
                // The count is reset before the recursive pass so that assigning a new list never
                // adds to the old total.
                commentsCount = 0;
                // A null list throws here, because the recursive count reads Count without a null
                // check.
                CalculateCommentsCount(comments);
            }
        }

        /// <summary>
        /// Gets the number of comments including replies to comments.
        /// </summary>
        public int CommentsCount {
            get { return commentsCount; }
        }

        /// <summary>
        /// Does recursive calculation of the number of comments.
        /// </summary>
        private void CalculateCommentsCount(ICollection<Comment> sourceComments) {
            // Example: two top-level comments with one reply each give 2 + 1 + 1 = 4.
            commentsCount += sourceComments.Count;

            // check all sub comments.
            foreach (Comment comment in sourceComments) {
                // Every comment's Comments list must be non-null, even when empty, or the
                // recursion throws.
                CalculateCommentsCount(comment.Comments);
            }
        }
    }
}
