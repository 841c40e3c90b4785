/*
 * Two Search overloads: a ServerSearchQuery yields a string, and a SearchQuery yields an
 * ISearchResult.
 */
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SearchServices;
namespace Zalvozo.Entity.SyncService
{
    public interface ISearch
    {
        string Search(ServerSearchQuery searchQuery);
        ISearchResult Search(SearchQuery searchQuery);
    }
}
