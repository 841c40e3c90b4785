/*
 * Queries items by SmartListType, by tags and by URL, with counts beside the lists and deletion
 * guarded by CanDeleteFromSmartList.
 */
using System.Collections.Generic;

using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SyncService.Filtration;

namespace Zalvozo.Entity.SyncService
{
    public interface IFiltration
    {
        IList<Item> GetSmartList(SmartListType smartListType);
        int GetSmartListLength(SmartListType smartlistType);
        /// <summary>
        /// Returns the matching items and also hands back a second list through the out parameter
        /// nestedTags.
        /// </summary>
        IList<Item> GetTaggedObjects(IList<string> requiredTags, out IList<Item> nestedTags);
        int GetTaggedSmartListLength(IList<string> requiredTags);
        IList<Item> GetObjectsByUrl(string url);
        void DeleteFromSmartList(Item obj, SmartListType smartListType);
        bool CanDeleteFromSmartList(SmartListType smartlistType);
    }
}
