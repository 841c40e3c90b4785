/*
 * Covers the item model: creating items by type, length limits and change tracking on properties,
 * name validation, copying and cloning, type checks in CopyTo, the child tree (insert, delete,
 * find, path, parent, remove) and id-based equality.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class ItemTests
    {
        [Fact]
        public void CreateItemGivesTheClassOfEachMappedType()
        {
            // Every creatable type mapped to its concrete class. Each created item must also
            // report the same Type.
            Dictionary<ItemType, Type> classes = new Dictionary<ItemType, Type>
            {
                { ItemType.Community, typeof(Community) }, { ItemType.Folder, typeof(Folder) },
                { ItemType.Bookmark, typeof(Bookmark) }, { ItemType.RssFeed, typeof(RssFeed) },
                { ItemType.PodcastFeed, typeof(PodcastFeed) }, { ItemType.AlertCategory, typeof(AlertCategory) },
                { ItemType.RssItem, typeof(RssItem) }, { ItemType.PodcastItem, typeof(PodcastItem) },
                { ItemType.AlertItem, typeof(AlertItem) }, { ItemType.Search, typeof(Search) },
                { ItemType.WebNote, typeof(WebNote) }
            };

            foreach (KeyValuePair<ItemType, Type> pair in classes)
            {
                Item item = Item.CreateItem(pair.Key);
                Assert.IsType(pair.Value, item);
                Assert.Equal(pair.Key, item.Type);
            }
            // Url and Fake are types with no class, so CreateItem returns null.
            Assert.Null(Item.CreateItem(ItemType.Url));
            Assert.Null(Item.CreateItem(ItemType.Fake));
        }

        [Fact]
        public void LongValuesAreCutAndOnlyARealChangeModifiesTheItem()
        {
            // A 120-character name is cut to 100 characters.
            Bookmark bookmark = new Bookmark { Name = new string('n', 120), State = State.Normal };
            Assert.Equal(new string('n', 100), bookmark.Name);

            bookmark.State = State.Normal;
            // Setting the name it already has leaves the item Normal. Only a different value marks
            // it Modified.
            bookmark.Name = new string('n', 100);
            Assert.Equal(State.Normal, bookmark.State);
            bookmark.Name = "other";
            Assert.Equal(State.Modified, bookmark.State);

            bookmark.Url = new string('u', 4100);
            bookmark.Tooltip = new string('t', 200);
            // URLs are cut at 4000 characters and tooltips at MaxToolTipLength.
            Assert.Equal(4000, bookmark.Url.Length);
            Assert.Equal(Item.MaxToolTipLength, bookmark.Tooltip.Length);
        }

        [Fact]
        public void ItemNamesAndTypeNames()
        {
            Assert.True(Item.IsValidItemName("News"));
            // Null, empty, whitespace-only, names over 100 characters and names containing either
            // slash are all rejected.
            foreach (string name in new[] { null, "", "   ", new string('n', 101), "a/b", "a\\b" })
            {
                Assert.False(Item.IsValidItemName(name));
            }
            // Display names use spaced words, such as "RSS Feed" for RssFeed.
            Assert.Equal("RSS Feed", Item.ToString(ItemType.RssFeed));
            Assert.Equal("Podcast Feed", Item.ToString(ItemType.PodcastFeed));
            Assert.Equal("Folder", Item.ToString(ItemType.Folder));
        }

        [Fact]
        public void CopyGivesANewIdWithTheFieldsOfEachType()
        {
            RssFeed feed = new RssFeed { Name = "feed", Url = "http://feed/", Login = "login", Password = "secret", Image = "image", ImageLink = "image link", Link = "link" };
            feed.ReceivedItems.Add("received");
            AlertCategory alerts = new AlertCategory { Url = "http://alerts/", Thumbnail = "thumbnail" };
            Folder folder = new Folder { AssociatedStatus = CommunityStatus.Private, IsOpened = true };
            RssItem story = new RssItem { Content = "content", Uid = "uid", Enclosure = "http://feed/1.mp3", FeedUrl = "http://feed/" };
            Bookmark bookmark = new Bookmark { Name = "bookmark", Description = "description", Label = "label", Category = "category", DateLastUpdated = new DateTime(2020, 1, 2) };

            // Copy returns the same concrete type, which is why the casts succeed.
            RssFeed feedCopy = (RssFeed)feed.Copy();
            Bookmark bookmarkCopy = (Bookmark)bookmark.Copy();
            AlertCategory alertsCopy = (AlertCategory)alerts.Copy();
            Folder folderCopy = (Folder)folder.Copy();
            RssItem storyCopy = (RssItem)story.Copy();

            Assert.NotEqual(feed.Id, feedCopy.Id);
            Assert.Equal(new[] { "feed", "http://feed/", "login", "secret", "image", "image link", "link" },
                new[] { feedCopy.Name, feedCopy.Url, feedCopy.Login, feedCopy.Password, feedCopy.Image, feedCopy.ImageLink, feedCopy.Link });
            Assert.Equal(new[] { "received" }, feedCopy.ReceivedItems);
            // The copy gets its own ReceivedItems list with the same entries, so later changes to
            // one list do not reach the other.
            Assert.NotSame(feed.ReceivedItems, feedCopy.ReceivedItems);
            Assert.Equal(new object[] { "bookmark", "description", "label", "category", new DateTime(2020, 1, 2) },
                new object[] { bookmarkCopy.Name, bookmarkCopy.Description, bookmarkCopy.Label, bookmarkCopy.Category, bookmarkCopy.DateLastUpdated });
            Assert.Equal("thumbnail", alertsCopy.Thumbnail);
            Assert.Equal(CommunityStatus.Private, folderCopy.AssociatedStatus);
            Assert.True(folderCopy.IsOpened);
            Assert.Equal(new[] { "content", "uid", "http://feed/1.mp3", "http://feed/" }, new[] { storyCopy.Content, storyCopy.Uid, storyCopy.Enclosure, storyCopy.FeedUrl });
        }

        [Fact]
        public void CloneAlsoKeepsIdReferenceModifiedAndVersion()
        {
            Bookmark bookmark = new Bookmark { Name = "bookmark", ReferredObject = Guid.NewGuid(), IsModified = true, Version = 3 };

            Bookmark clone = (Bookmark)bookmark.Clone();
            Bookmark copy = (Bookmark)bookmark.Copy();

            // Clone keeps the id, ReferredObject, IsModified and Version as well as the data
            // fields.
            Assert.Equal(new object[] { bookmark.Id, bookmark.ReferredObject, true, 3, "bookmark" },
                new object[] { clone.Id, clone.ReferredObject, clone.IsModified, clone.Version, clone.Name });
            // Copy resets those fields to Guid.Empty, false and 0.
            Assert.Equal(new object[] { Guid.Empty, false, 0 }, new object[] { copy.ReferredObject, copy.IsModified, copy.Version });
        }

        [Fact]
        public void CopyToRefusesATargetOfAnotherType()
        {
            // Which exception is thrown depends on the source type: ArgumentException for folders,
            // communities and feeds, TypeLoadException for alert categories and searches, and
            // InvalidOperationException for RSS items.
            Assert.Throws<ArgumentException>(() => new Folder().CopyTo(new Community()));
            Assert.Throws<ArgumentException>(() => new Community().CopyTo(new Folder()));
            Assert.Throws<ArgumentException>(() => new RssFeed().CopyTo(new Folder()));
            Assert.Throws<TypeLoadException>(() => new AlertCategory().CopyTo(new RssFeed()));
            Assert.Throws<InvalidOperationException>(() => new RssItem().CopyTo(new Bookmark()));
            Assert.Throws<TypeLoadException>(() => new Search().CopyTo(new Bookmark()));
        }

        [Fact]
        public void InsertChildLinksTheChildAndMinusOneAppends()
        {
            Community community = new Community();
            Folder folder = new Folder();
            Bookmark first = new Bookmark();
            Bookmark second = new Bookmark();

            // InsertChild returns the index used, and -1 appends. Into an empty list that is 0.
            // Inserting first at 0 pushes second to 1, so appending the note returns 2.
            Assert.Equal(0, community.InsertChild(-1, folder));
            Assert.Equal(0, folder.InsertChild(-1, second));
            Assert.Equal(0, folder.InsertChild(0, first));
            Assert.Equal(2, folder.InsertChild(-1, new WebNote()));

            Assert.Same(community, folder.Parent);
            Assert.Equal(community.Id, folder.ParentId);
            Assert.Equal(folder.Id, second.ParentId);
            // CommunityId reaches the grandchild through the folder.
            Assert.Equal(community.Id, second.CommunityId);
            Assert.Same(first, folder.ChildItems[0]);
            Assert.Same(second, folder.ChildItems[1]);
        }

        [Fact]
        public void DeleteChildByIndexAndByItem()
        {
            Folder folder = new Folder();
            Bookmark first = new Bookmark();
            Bookmark second = new Bookmark();
            folder.InsertChild(first);
            folder.InsertChild(second);

            Assert.Same(first, folder.DeleteChild(0));
            Assert.Same(second, folder.DeleteChild(second));
            // Deleting an item that is no longer a child throws instead of returning null.
            Assert.Throws<ArgumentOutOfRangeException>(() => folder.DeleteChild(second));
            Assert.Equal(0, folder.Count);
        }

        [Fact]
        public void FindPathParentsAndRemove()
        {
            Community community = new Community { Name = "Home" };
            Folder folder = new Folder { Name = "Work" };
            Bookmark bookmark = new Bookmark { Name = "News" };
            community.InsertChild(folder);
            folder.InsertChild(bookmark);
            // A community that uses the hidden id and name.
            Community hidden = new Community { Id = Community.HiddenCommunityId, Name = Community.HiddenCommunityName };
            Folder hiddenFolder = new Folder { Name = "Kept" };
            Bookmark hiddenBookmark = new Bookmark { Name = "Secret" };
            hidden.InsertChild(hiddenFolder);
            hiddenFolder.InsertChild(hiddenBookmark);

            Assert.Same(bookmark, community.FindChild(bookmark.Id));
            Assert.Null(community.FindChild(Guid.NewGuid()));
            Assert.Equal("Home/Work/News", bookmark.GetPath());
            // Under the hidden community, the path is only the item's own name, without the
            // folder.
            Assert.Equal("Secret", hiddenBookmark.GetPath());
            Assert.True(community.IsParentOf(bookmark));
            Assert.False(bookmark.IsParentOf(community));
            // IsParentOf is false for the item itself.
            Assert.False(community.IsParentOf(community));
            Assert.Same(community, bookmark.Community);

            // Remove unlinks the item from its parent and from the community.
            bookmark.Remove();

            Assert.Null(bookmark.Parent);
            Assert.Null(bookmark.Community);
            Assert.Equal(0, folder.Count);
            // Once detached, the path falls back to the bare name.
            Assert.Equal("News", bookmark.GetPath());
        }

        [Fact]
        public void EqualityAndHashFollowTheId()
        {
            Bookmark bookmark = new Bookmark { Name = "one" };
            // Different types and names, but the same id.
            Folder sameId = new Folder { Id = bookmark.Id, Name = "two" };

            // ==, Equals and the hash code depend on the id alone. A new bookmark with the same
            // name is a different item.
            Assert.True(bookmark == sameId);
            Assert.True(bookmark.Equals((object)sameId));
            Assert.Equal(bookmark.GetHashCode(), sameId.GetHashCode());
            Assert.True(bookmark != new Bookmark { Name = "one" });
            Assert.True(bookmark != null);
            // A non-Item argument is simply unequal; no exception is thrown.
            Assert.False(bookmark.Equals("one"));
        }
    }
}
