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
    }
}
