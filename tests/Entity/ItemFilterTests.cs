using System.Collections.Generic;
using Xunit;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SyncService.Filtration;

namespace Zalvozo.Tests.Entity
{
    public class ItemFilterTests
    {
        [Fact]
        public void OrConditionKeepsItemsThatMatchAnyFilter()
        {
            Community community = new Community();
            community.InsertChild(new Bookmark { Name = "alpha", Url = "http://a/" });
            community.InsertChild(new Bookmark { Name = "beta", Url = "http://b/" });
            ItemFilter filter = new ItemFilter { FilterCondition = FilterCondition.Or };
            filter["name"] = "alpha";
            filter["url"] = "http://b/";

            List<Item> found = filter.Filter(new List<Community> { community });

            Assert.Equal(new[] { "alpha", "beta" }, found.ConvertAll(item => item.Name));
        }
    }
}
