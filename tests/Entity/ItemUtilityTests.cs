/*
 * Checks the item lookup helpers against a tree where the targets sit two folders below the
 * community. Each helper finds the item of its own type by URL, name or search parameters, returns
 * null when nothing matches, and GetSearches orders searches by last execution.
 */
using System;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class ItemUtilityTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a fresh tree.
        /// </summary>
        private readonly Community community = new Community();
        private readonly Folder inner = new Folder();
        private readonly Bookmark bookmark = new Bookmark { Name = "bookmark", Url = "http://bookmark/" };
        private readonly WebNote note = new WebNote { Name = "note", Url = "http://note/" };
        private readonly RssFeed feed = new RssFeed { Name = "feed", Url = "http://feed/" };
        private readonly Search search = new Search { Name = "search", Query = "zalvozo", LastExecution = new DateTime(2021, 1, 1) };

        /// <summary>
        /// Tree: the community holds the "other" bookmark and the outer folder. The outer folder
        /// holds the inner one, which holds the four items.
        /// </summary>
        public ItemUtilityTests()
        {
            Folder outer = new Folder();
            community.InsertChild(new Bookmark { Name = "other", Url = "http://other/" });
            community.InsertChild(outer);
            outer.InsertChild(inner);
            foreach (Item item in new Item[] { bookmark, note, feed, search })
            {
                inner.InsertChild(item);
            }
        }

        [Fact]
        public void LookUpsFindItemsTwoFoldersDown()
        {
            Assert.Same(bookmark, ItemUtility.GetBookmarkByUrl(community, "http://bookmark/"));
            Assert.Same(note, ItemUtility.GetItemByUrl(community, "http://note/"));
            Assert.Same(note, ItemUtility.GetWebNoteByUrl(community, "http://note/"));
            Assert.Same(feed, ItemUtility.GetFeedByUrl(community, "http://feed/"));
            // The search has no URL set, so its derived Url is used as the key.
            Assert.Same(search, ItemUtility.GetSearchByUrl(community, search.Url));
            Assert.Same(search, ItemUtility.GetSearchByName(community, "search"));
            // Method, engine and query together identify the search.
            Assert.Same(search, ItemUtility.GetSearchByParams(community, Search.SearchMethod.Web, Search.Engines.Google, "zalvozo"));
        }

        [Fact]
        public void LookUpsGiveNullForAbsentItems()
        {
            // Lookups are type-specific: the note's URL finds no bookmark.
            Assert.Null(ItemUtility.GetBookmarkByUrl(community, "http://note/"));
            Assert.Null(ItemUtility.GetItemByUrl(community, "http://absent/"));
            Assert.Null(ItemUtility.GetWebNoteByUrl(community, "http://bookmark/"));
            Assert.Null(ItemUtility.GetFeedByUrl(community, "http://absent/"));
            Assert.Null(ItemUtility.GetSearchByUrl(community, "http://absent/"));
            // Name lookup is case-sensitive: "Search" misses "search".
            Assert.Null(ItemUtility.GetSearchByName(community, "Search"));
            Assert.Null(ItemUtility.GetSearchByParams(community, Search.SearchMethod.News, Search.Engines.Google, "zalvozo"));
        }

        [Fact]
        public void GetSearchesOrdersByLastExecution()
        {
            Search older = new Search { Name = "older", LastExecution = new DateTime(2019, 1, 1) };
            Search sameTime = new Search { Name = "same time", LastExecution = search.LastExecution };
            community.InsertChild(older);
            inner.InsertChild(sameTime);

            // The older search comes first. sameTime shares its time with search and follows it,
            // as it does in tree order.
            Assert.Equal(new[] { older, search, sameTime }, ItemUtility.GetSearches(community).Values);
        }
    }
}
