/*
 * Checks that SearchQuery refuses settings under which a search could find nothing. It also checks
 * that SearchResultItem takes parent and community details from the item's place in the tree
 * unless they are given explicitly.
 */
using System;
using Xunit;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SearchServices;

namespace Zalvozo.Tests.Entity
{
    public class SearchServicesTests
    {
        [Fact]
        public void SearchQueryRefusesWhatFindsNothing()
        {
            SearchQuery query = new SearchQuery("news");

            // An empty text is refused with ArgumentNullException, not only a null one.
            Assert.Throws<ArgumentNullException>(() => new SearchQuery(""));
            Assert.Throws<ArgumentException>(() => new SearchQuery("news", SearchFields.None));
            // The None check applies to the SearchObjects setter as well as to the constructor's
            // fields argument.
            Assert.Throws<ArgumentException>(() => query.SearchObjects = SearchObjects.None);
            Assert.Throws<ArgumentOutOfRangeException>(() => query.ResultOffset = -1);
            Assert.Throws<ArgumentOutOfRangeException>(() => query.MaxResults = -1);
            // Ratings filter values below zero are out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => query.RatingsFilter.Value = -0.5);
        }

        [Fact]
        public void ResultItemsFallBackToTheItem()
        {
            Community community = new Community();
            Folder folder = new Folder { Name = "folder" };
            Bookmark bookmark = new Bookmark { Name = "bookmark" };
            // The tree is community, then folder, then bookmark, so the bookmark's parent is the
            // folder and its community is two levels up.
            community.InsertChild(folder);
            folder.InsertChild(bookmark);
            Guid parentId = Guid.NewGuid();
            Guid communityId = Guid.NewGuid();

            // With no parent or community given, the item's own tree supplies ParentId, ParentName
            // and CommunityId.
            SearchResultItem plain = new SearchResultItem(bookmark, 2.5, null);
            SearchResultItem given = new SearchResultItem(bookmark, parentId, "parent", communityId, 2.5, null);

            Assert.Equal(new object[] { folder.Id, "folder", community.Id }, new object[] { plain.ParentId, plain.ParentName, plain.CommunityId });
            Assert.Equal(new object[] { parentId, "parent", communityId }, new object[] { given.ParentId, given.ParentName, given.CommunityId });
        }
    }
}
