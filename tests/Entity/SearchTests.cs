/*
 * Checks Search, which keeps an engine, a method, a query and an optional location or site.
 * PerformSearch builds an address from these fields, and setting Url parses such an address back
 * into the same fields, so the two directions must stay consistent. The tests also cover copying,
 * which engine and method pairs are allowed, and which addresses are refused.
 */
using System;
using Xunit;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class SearchTests
    {
        [Fact]
        public void CopyLeavesTheSourceAndCopiesEveryField()
        {
            DateTime executed = new DateTime(2020, 5, 6, 7, 8, 9);
            Search source = new Search { Name = "x", Searcher = Search.Engines.Google, Query = "x", SiteName = "example.org" };
            source.Method = Search.SearchMethod.Site;
            source.LastExecution = executed;

            // Copy must carry every search field to the copy while leaving the source unchanged.
            // The copy gets its own Id.
            Search copy = (Search)source.Copy();

            foreach (Search search in new[] { source, copy })
            {
                Assert.Equal(Search.Engines.Google, search.Searcher);
                Assert.Equal(Search.SearchMethod.Site, search.Method);
                Assert.Equal("x", search.Query);
                Assert.Equal("example.org", search.SiteName);
                Assert.Equal(executed, search.LastExecution);
            }
            Assert.NotEqual(source.Id, copy.Id);
        }

        [Fact]
        public void PerformSearchBuildsTheAddressOfEachEngineAndMethod()
        {
            // Spaces in the query become '+', so "a b" is sent as q=a+b.
            string googleWeb = Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.Web, "a b", null);

            // A Google web search goes through the custom path with a client parameter. Only its
            // fixed start and end are checked.
            Assert.StartsWith("http://google.com/custom?client=pub-", googleWeb);
            Assert.EndsWith("&hl=en&q=a+b", googleWeb);
            Assert.Equal("http://google.com/news?q=a+b", Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.News, "a b", null));
            // A null or an empty location both leave out the near parameter.
            Assert.Equal("http://google.com/images?q=cats", Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.Images, "cats", ""));
            Assert.Equal("http://google.com/local?q=pizza&near=Boston", Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.Local, "pizza", "Boston"));
            // Site searches take the site as an extra argument, which becomes as_sitesearch.
            Assert.Equal("http://google.com/search?q=x&as_sitesearch=example.org", Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.Site, "x", null, "example.org"));
            Assert.Equal("http://search.yahoo.com/search?p=x&ei=UTF-8&x=wrt", Search.PerformSearch(Search.Engines.Yahoo, Search.SearchMethod.Web, "x", null));
            Assert.Equal("http://news.search.yahoo.com/search/news?p=x&ei=UTF-8&x=wrt", Search.PerformSearch(Search.Engines.Yahoo, Search.SearchMethod.News, "x", null));
            Assert.Equal("http://images.search.yahoo.com/search/images?p=x&near=Rome&ei=UTF-8&x=wrt", Search.PerformSearch(Search.Engines.Yahoo, Search.SearchMethod.Images, "x", "Rome"));
        }

        [Fact]
        public void SettingUrlParsesTheAddressBack()
        {
            Search local = new Search { Url = "http://google.com/local?q=pizza+to+go&near=New+York" };
            // "c++ tips" must survive the round trip. Because '+' decodes to a space,
            // PerformSearch has to write literal plus signs in some other form. A Name set before
            // Url is kept.
            Search named = new Search { Name = "kept", Url = Search.PerformSearch(Search.Engines.Yahoo, Search.SearchMethod.Video, "c++ tips", null) };
            Search web = new Search { Url = Search.PerformSearch(Search.Engines.Google, Search.SearchMethod.Web, "a b", null) };
            // A ';' parameter in the Yahoo path does not stop the address being read as a web
            // search.
            Search yahoo = new Search { Url = "http://search.yahoo.com/search;_ylt=A0?p=more&ei=UTF-8" };

            Assert.Equal(new object[] { Search.Engines.Google, Search.SearchMethod.Local, "pizza to go", "New York", "pizza to go" },
                new object[] { local.Searcher, local.Method, local.Query, local.Location, local.Name });
            Assert.Equal(new object[] { Search.Engines.Yahoo, Search.SearchMethod.Video, "c++ tips", "kept" },
                new object[] { named.Searcher, named.Method, named.Query, named.Name });
            Assert.Equal(new object[] { Search.Engines.Google, Search.SearchMethod.Web, "a b" }, new object[] { web.Searcher, web.Method, web.Query });
            Assert.Equal(new object[] { Search.Engines.Yahoo, Search.SearchMethod.Web, "more" }, new object[] { yahoo.Searcher, yahoo.Method, yahoo.Query });
        }

        [Fact]
        public void UnsupportedPairsAndUnknownAddresses()
        {
            Search search = new Search { Searcher = Search.Engines.Yahoo, Method = Search.SearchMethod.Video };

            // Support depends on the pair: Google has no video search and MSN has no site search.
            Assert.False(Search.IsSupported(Search.Engines.Google, Search.SearchMethod.Video));
            Assert.False(Search.IsSupported(Search.Engines.MSN, Search.SearchMethod.Site));
            Assert.True(Search.IsSupported(Search.Engines.Ask, Search.SearchMethod.Images));
            // Switching to an engine that lacks the current method, here Video, resets Method to
            // Web.
            search.Searcher = Search.Engines.Google;
            Assert.Equal(Search.SearchMethod.Web, search.Method);
            // Setting an unsupported method directly throws rather than falling back.
            Assert.Throws<ArgumentException>(() => search.Method = Search.SearchMethod.Video);
            // TryParce returns false for an unknown host, for a known path with no query, and for
            // text that is not an address.
            Assert.False(search.TryParce("http://example.org/search?q=x"));
            Assert.False(search.TryParce("http://google.com/news"));
            Assert.False(search.TryParce("not an address"));
        }
    }
}
