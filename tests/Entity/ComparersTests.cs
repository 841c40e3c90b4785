/*
 * Checks the item comparers by sorting three items whose names and urls run in different orders,
 * then checks the url-and-type equality comparer and the Finder predicate built on a comparer.
 */
using System.Collections.Generic;
using Xunit;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.Objects.Comparers;

namespace Zalvozo.Tests.Entity
{
    public class ComparersTests
    {
        [Fact]
        public void ComparersOrderByTheirFields()
        {
            // Names order as note, folder, bookmark and urls as folder, note, bookmark, so the
            // name, url and type orders all differ.
            Folder folder = new Folder { Name = "b", Url = "http://a/" };
            Bookmark bookmark = new Bookmark { Name = "c", Url = "http://c/" };
            WebNote note = new WebNote { Name = "a", Url = "http://b/" };
            List<Item> items = new List<Item> { bookmark, note, folder };
            List<Item> byId = new List<Item>(items);
            byId.Sort((x, y) => x.Id.CompareTo(y.Id));

            Assert.Equal(new Item[] { note, folder, bookmark }, Sorted(items, Comparers.NameComparer));
            // Type is compared before name, so the note, first by name, ends up last; both
            // combined comparers give the same order because type alone settles it here.
            Assert.Equal(new Item[] { folder, bookmark, note }, Sorted(items, Comparers.NameAndTypeComparer));
            Assert.Equal(new Item[] { folder, note, bookmark }, Sorted(items, Comparers.UrlComparer));
            Assert.Equal(new Item[] { folder, bookmark, note }, Sorted(items, Comparers.UrlAndTypeComparer));
            // The expected Id order is computed separately with Guid.CompareTo, since the test
            // does not set the Ids.
            Assert.Equal(byId, Sorted(items, Comparers.IdComparer));
        }

        [Fact]
        public void EqualityAndFinderMatchByUrlAndType()
        {
            Bookmark bookmark = new Bookmark { Name = "one", Url = "http://a/" };
            Bookmark sameUrl = new Bookmark { Name = "two", Url = "http://a/" };
            WebNote otherType = new WebNote { Name = "one", Url = "http://a/" };
            // The Finder matches the items that its comparer rates equal to the bookmark.
            Finder finder = new Finder(bookmark, Comparers.UrlAndTypeComparer);

            Assert.True(Comparers.UrlAndTypeEqualityComparer.Equals(bookmark, sameUrl));
            Assert.Equal(Comparers.UrlAndTypeEqualityComparer.GetHashCode(bookmark), Comparers.UrlAndTypeEqualityComparer.GetHashCode(sameUrl));
            Assert.False(Comparers.UrlAndTypeEqualityComparer.Equals(bookmark, otherType));
            Assert.Equal(new Item[] { sameUrl }, new List<Item> { otherType, sameUrl }.FindAll(finder.FindPredicate));
            // With the name comparer the item of another type still matches, since only the names
            // are compared.
            Assert.True(new Finder(bookmark, Comparers.NameComparer).FindPredicate(otherType));
        }

        private static List<Item> Sorted(List<Item> items, IComparer<Item> comparer)
        {
            List<Item> sorted = new List<Item>(items);
            sorted.Sort(comparer);
            return sorted;
        }
    }
}
