/*
 * Tests the filter that walks communities and returns the items matching its key/value filters.
 * Filters are combined with Or or And, text keys are compared by the chosen operand, flag keys
 * match boolean values, and ItemTypes narrows the result. The static Filter overloads apply
 * predicates or IFinder lists directly. Results come back in tree order, which the Names helper
 * reduces to item names.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SyncService.Filtration;

namespace Zalvozo.Tests.Entity
{
    public class ItemFilterTests
    {
        [Fact]
        public void OrKeepsItemsThatMatchAnyFilterAndAndThoseThatMatchAll()
        {
            Community community = new Community();
            community.InsertChild(new Bookmark { Name = "alpha", Url = "http://a/" });
            community.InsertChild(new Bookmark { Name = "beta", Url = "http://b/" });
            // With Or, an item passes if any single key matches.
            ItemFilter filter = new ItemFilter { FilterCondition = FilterCondition.Or };
            filter["name"] = "alpha";
            filter["url"] = "http://b/";

            // alpha passes on its name and beta on its URL.
            Assert.Equal(new[] { "alpha", "beta" }, Names(filter, community));
            filter.FilterCondition = FilterCondition.And;
            // With And, neither bookmark matches both keys.
            Assert.Empty(Names(filter, community));
            filter["url"] = "http://a/";
            // Changing url to alpha's address makes alpha match both keys.
            Assert.Equal(new[] { "alpha" }, Names(filter, community));
        }

        [Fact]
        public void TextFiltersFollowTheOperand()
        {
            Community community = new Community();
            Folder folder = new Folder { Name = "Morning news", Description = "daily paper", Tooltip = "read it" };
            community.InsertChild(folder);
            folder.InsertChild(new Bookmark { Name = "Evening", Url = "http://news.example/evening" });
            ItemFilter filter = new ItemFilter();

            // The default operand is a case-insensitive Contains: "NEWS" matches "Morning news",
            // and the bookmark under it does not match on name.
            filter["name"] = "NEWS";
            Assert.Equal(new[] { "Morning news" }, Names(filter, community));
            filter.FilterOperand = FilterOperand.StartsWith;
            // StartsWith is also case-insensitive, but "news" is not at the start of the name.
            Assert.Empty(Names(filter, community));
            filter["name"] = "morn";
            Assert.Equal(new[] { "Morning news" }, Names(filter, community));
            filter.FilterOperand = FilterOperand.Strong;
            // Strong needs the whole name, ignoring case, so the prefix "morn" no longer matches.
            Assert.Empty(Names(filter, community));
            filter["name"] = "morning NEWS";
            Assert.Equal(new[] { "Morning news" }, Names(filter, community));

            filter.FilterOperand = FilterOperand.Contains;
            // ClearFilters drops the keys but keeps the operand set on the line before.
            filter.ClearFilters();
            filter["description"] = "paper";
            Assert.Equal(new[] { "Morning news" }, Names(filter, community));
            filter.ClearFilters();
            filter["tooltip"] = "read";
            Assert.Equal(new[] { "Morning news" }, Names(filter, community));
            filter.ClearFilters();
            // Only the bookmark has a URL, so only it matches the url key.
            filter["url"] = "news.example";
            Assert.Equal(new[] { "Evening" }, Names(filter, community));
        }

        [Fact]
        public void FlagFiltersAndTypeRestriction()
        {
            Community home = new Community { Id = Guid.Empty };
            home.InsertChild(new Bookmark { Name = "flagged", IsFlagged = true, ReferredObject = Guid.NewGuid() });
            home.InsertChild(new Bookmark { Name = "modified", IsModified = true });
            home.InsertChild(new RssFeed { Name = "subscribed", Subscribed = true });
            home.InsertChild(new RssFeed { Name = "alerts", IsAlertCategory = true });
            home.InsertChild(new Folder { Name = "flagged folder", IsFlagged = true });

            // Both flagged items match, whatever their type. The key "IsModified" below shows that
            // keys ignore case.
            Assert.Equal(new[] { "flagged", "flagged folder" }, Names(Filter("isflagged", true), home));
            Assert.Equal(new[] { "modified" }, Names(Filter("IsModified", true), home));
            // The only item with a ReferredObject counts as published.
            Assert.Equal(new[] { "flagged" }, Names(Filter("ispublished", true), home));
            Assert.Equal(new[] { "subscribed" }, Names(Filter("subscribed", true), home));
            Assert.Equal(new[] { "alerts" }, Names(Filter("isalertcategory", true), home));
            // The string "true" is not the boolean true, so nothing matches.
            Assert.Empty(Names(Filter("isflagged", "true"), home));
            // On this tree, DefaultFilter gives the same result as isflagged = true.
            Assert.Equal(new[] { "flagged", "flagged folder" }, Names(ItemFilter.DefaultFilter, home));

            ItemFilter onlyFolders = Filter("isflagged", true);
            // Adding a type restricts the flagged result to folders.
            onlyFolders.ItemTypes.Add(ItemType.Folder);
            Assert.Equal(new[] { "flagged folder" }, Names(onlyFolders, home));
        }

        [Fact]
        public void StatusFilterReadsCommunitiesAndFolders()
        {
            Community root = new Community();
            root.InsertChild(new Community { Name = "private community", Status = CommunityStatus.Private });
            root.InsertChild(new Community { Name = "public community", Status = CommunityStatus.Public });
            root.InsertChild(new Folder { Name = "private folder", AssociatedStatus = CommunityStatus.Private });
            root.InsertChild(new Bookmark { Name = "bookmark" });

            // Status is read from a community's Status and from a folder's AssociatedStatus. The
            // public community and the bookmark are left out.
            Assert.Equal(new[] { "private community", "private folder" }, Names(Filter("status", CommunityStatus.Private), root));
            // The enum's name as a string matches the same way as the enum value.
            Assert.Equal(new[] { "private community", "private folder" }, Names(Filter("status", "Private"), root));
        }

        [Fact]
        public void EachChangeRaisesFilterChanged()
        {
            ItemFilter filter = new ItemFilter();
            int changes = 0;
            filter.FilterChanged += (sender, e) => changes++;

            filter.SetFilter("name", "x");
            filter.RemoveFilter("name", null);
            filter.RemoveFilter("absent", null);
            filter.ClearFilters();

            // Three of the four calls raise FilterChanged, counted by the lambda subscribed above.
            Assert.Equal(3, changes);
        }

        [Fact]
        public void StaticFiltersApplyPredicatesAndFinders()
        {
            Community community = new Community();
            Folder folder = new Folder();
            Bookmark flagged = new Bookmark { Name = "flagged", IsFlagged = true };
            RssFeed feed = new RssFeed { Name = "feed", IsFlagged = true };
            community.InsertChild(folder);
            folder.InsertChild(flagged);
            folder.InsertChild(feed);
            // The null entry in the list is skipped, not dereferenced.
            List<Community> communities = new List<Community> { community, null };
            List<Item> items = new List<Item> { folder, flagged, feed };

            // The static filter searches below the folder and finds the bookmark nested inside it.
            Assert.Equal(new Item[] { flagged }, ItemFilter.Filter(communities, Predicates.IsBookmarkPredicate));
            Assert.Equal(new Item[] { flagged, feed }, ItemFilter.Filter(communities, new IsFlaggedFinder()));
            // A finder list keeps only items that satisfy every finder, here flagged and an RSS
            // feed.
            Assert.Equal(new Item[] { feed }, ItemFilter.Filter(communities, new List<IFinder> { new IsFlaggedFinder(), new PredicateFinder(Predicates.IsRssFeedPredicate) }));
            // With an item list, the folder is checked like any other entry and does not match.
            Assert.Equal(new Item[] { feed }, ItemFilter.Filter(items, Predicates.IsRssFeedPredicate));
            Assert.Equal(new Item[] { flagged, feed }, ItemFilter.Filter(items, new IsFlaggedFinder()));
            // A finder with a null predicate selects nothing, alone or inside a list.
            Assert.Empty(ItemFilter.Filter(communities, new PredicateFinder(null)));
            Assert.Empty(ItemFilter.Filter(items, new List<IFinder> { new IsFlaggedFinder(), new PredicateFinder(null) }));
        }

        /// <summary>
        /// Builds a default filter with one key set through the indexer.
        /// </summary>
        private static ItemFilter Filter(string name, object value)
        {
            ItemFilter filter = new ItemFilter();
            filter[name] = value;
            return filter;
        }

        private static List<string> Names(ItemFilter filter, Community community)
        {
            // Filters a single-community list and keeps each matched item's name, in result order.
            return filter.Filter(new List<Community> { community }).ConvertAll(item => item.Name);
        }

        /// <summary>
        /// An IFinder that hands back the given predicate unchanged, so the tests can pass null.
        /// </summary>
        private class PredicateFinder : IFinder
        {
            private readonly Predicate<Item> predicate;

            public PredicateFinder(Predicate<Item> predicate)
            {
                this.predicate = predicate;
            }

            public Predicate<Item> FindPredicate
            {
                get { return predicate; }
            }
        }
    }
}
