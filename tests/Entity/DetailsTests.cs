/*
 * Tests the detail objects shown with an item: error texts for failed operations, comment counts
 * that include nested replies, cutting comments to their length limits, and sorting tags into
 * user, recent and popular lists next to the ratings.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.Objects.Validators;
using Zalvozo.Entity.SyncService;
using Zalvozo.Entity.SyncService.Events;

namespace Zalvozo.Tests.Entity
{
    public class DetailsTests
    {
        [Fact]
        public void ErrorTextsForListedPairsAndTheDefault()
        {
            Assert.Equal("You are not permitted to add comments to this collection.", ErrorHelper.GetError(FailedOperation.AddComment, ErrorReason.IllegalOperation));
            // JoinCommunity and AddTrustedUser give the same text for each of these four reasons.
            foreach (ErrorReason reason in new[] { ErrorReason.UserBanned, ErrorReason.InvalidInvitation, ErrorReason.IllegalOperation, ErrorReason.InvitationMissing })
            {
                Assert.Equal(ErrorHelper.GetError(FailedOperation.JoinCommunity, reason), ErrorHelper.GetError(FailedOperation.AddTrustedUser, reason));
            }
            // A pair with no listed text falls back to the operation name followed by the reason
            // split into words.
            Assert.Equal("Publish failed: Object not found.", ErrorHelper.GetError(FailedOperation.Publish, ErrorReason.ObjectNotFound));
        }

        [Fact]
        public void CommentCountsIncludeReplies()
        {
            // Two top-level comments, the first with a reply that has its own reply, so four
            // comments in all across two threads.
            Comment first = new Comment();
            Comment reply = new Comment();
            first.Comments.Add(reply);
            reply.Comments.Add(new Comment());
            List<Comment> comments = new List<Comment> { first, new Comment() };

            ObjectDetailsAll details = new ObjectDetailsAll(DetailTypes.Comments, null) { Comments = comments };
            ObjectCommentsChangedEventArgs changed = new ObjectCommentsChangedEventArgs(new Bookmark(), comments);

            Assert.Equal(4, details.CommentsCount);
            // The count is recomputed when Comments is replaced, giving 1 here.
            details.Comments = new List<Comment> { new Comment() };
            Assert.Equal(1, details.CommentsCount);
            // ThreadsCount counts only the top-level comments, while OverallCommentsCount counts
            // replies at every depth.
            Assert.Equal(new[] { 2, 4 }, new[] { changed.ThreadsCount, changed.OverallCommentsCount });
            Assert.Throws<ArgumentNullException>(() => new ObjectCommentsChangedEventArgs(new Bookmark(), null));
        }

        [Fact]
        public void CommentsAreValidatedAndCut()
        {
            // Author and subject are 20 and 100 characters over their limits of 100 and 500.
            Comment comment = new Comment { Author = new string('a', 120), Subject = new string('s', 600) };

            Assert.False(CommentsValidator.IsValid(comment));
            // Fixing cuts each text to its limit instead of rejecting the comment.
            CommentsValidator.FixCommentIfNecessary(comment);

            Assert.Equal(new[] { 100, 500 }, new[] { comment.Author.Length, comment.Subject.Length });
            Assert.True(CommentsValidator.IsValid(comment));
            // A comment without an author and a null comment are both invalid, yet fixing a null
            // comment throws.
            Assert.False(CommentsValidator.IsValid(new Comment { Subject = "no author" }));
            Assert.False(CommentsValidator.IsValid(null));
            Assert.Throws<ArgumentNullException>(() => CommentsValidator.FixCommentIfNecessary(null));
        }

        [Fact]
        public void TagsAreSortedIntoTheirListsAndDetailsNeedThem()
        {
            Tag owned = new Tag("owned", true, false);
            Tag popular = new Tag("popular", false, true);
            Tag both = new Tag("both", true, true);

            // The tag marked neither lands in no list, while both appears in the user list and the
            // popular list.
            Tags tags = new Tags(new[] { owned, popular, both, new Tag("neither", false, false) });
            // From plain names, user and recent tags are created as owned and popular ones as
            // popular.
            Tags named = new Tags(new[] { "mine" }, new[] { "recent" }, new[] { "liked" });
            // The three numbers of Ratings map in order to the user, world and community ratings,
            // and the last argument is the comment count.
            ObjectDetails details = new ObjectDetails(new Ratings(4, 3.5, 2.5), tags, 7);

            Assert.Equal(new[] { owned, both }, tags.UserTags);
            Assert.Equal(new[] { popular, both }, tags.PopularTags);
            Assert.True(named.UserTags[0].IsOwned && named.RecentTags[0].IsOwned && named.PopularTags[0].IsPopular);
            Assert.Equal("liked", named.PopularTags[0].Name);
            Assert.Equal(new object[] { 4, 3.5, 2.5, 7 }, new object[] { details.UserRating, details.WorldRating, details.CommunityRating, details.CommentsCount });
            // ObjectDetails requires both ratings and tags.
            Assert.Throws<ArgumentNullException>(() => new ObjectDetails(null, tags, 0));
            Assert.Throws<ArgumentNullException>(() => new ObjectDetails(new Ratings(), null, 0));
        }
    }
}
