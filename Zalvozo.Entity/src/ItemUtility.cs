using System;
using System.Collections.Generic;

using Zalvozo.Entity.Objects;
using System.Collections;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Сlass for working with branches
	/// </summary>
	public class ItemUtility
	{
        /// <summary>
        /// Finds bookmark by URL
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Bookmark GetBookmarkByUrl(ItemContainer folder, string url)
        {
            // Returns null both when nothing matches and when the first item with this URL is
            // clickable but not a Bookmark; the search does not go on to look for a Bookmark
            // further down.
            return GetItemByUrl(folder, url) as Bookmark;
        }

        /// <summary>
        /// Depth-first search in child order. The first IClickable whose Url equals the given one
        /// wins. Comparison is ordinal and case-sensitive, so two addresses differing only in case
        /// do not match.
        /// </summary>
        public static Item GetItemByUrl(ItemContainer folder, string url)
        {
            Item itemOut = null;
            foreach (Item item in folder.ChildItems)
            {
                // A clickable item is treated as a leaf. If a type is both IClickable and
                // ItemContainer, its children are never searched.
                if (item is IClickable)
                {
                    if (((IClickable)item).Url == url)
                    {
                        itemOut = item;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    // Recursion depth follows folder nesting. A folder that contains itself,
                    // directly or through other folders, would recurse until the stack overflows.
                    itemOut = GetItemByUrl(item as ItemContainer, url);
                    if (itemOut != null)
                        break;
                }
            }

            // Return matching item
            return itemOut;
        }

        /// <summary>
        /// Finds WebNote by URL
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static WebNote GetWebNoteByUrl(ItemContainer folder, string url)
        {
            // Same walk as GetItemByUrl but limited to WebNote. Other clickable items are skipped,
            // and containers are searched into.
            WebNote webNote = null;
            foreach (Item item in folder.ChildItems)
            {
                if (item is WebNote)
                {
                    if (((WebNote)item).Url == url)
                    {
                        webNote = (WebNote)item;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    webNote = GetWebNoteByUrl(item as ItemContainer, url);
                    if (webNote != null)
                        break;
                }
            }

            // Return matching item
            return webNote;
        }

        /// <summary>
        /// Finds RSS by URL
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static RssFeed GetFeedByUrl(ItemContainer folder, string url)
        {
            // Depth-first search that returns the first RssFeed with an equal Url, or null when
            // there is none.
            RssFeed feed = null;
            foreach (Item item in folder.ChildItems)
            {
                if (item is RssFeed)
                {
                    if (((RssFeed)item).Url == url)
                    {
                        feed = (RssFeed)item;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    feed = GetFeedByUrl(item as ItemContainer, url);
                    if (feed != null)
                        break;
                }
            }

            // Return matching item
            return feed;
        }
        /// <summary>
        /// Finds Search by URL
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Search GetSearchByUrl(ItemContainer folder, string url)
        {
            // Depth-first search that returns the first Search with an equal Url, or null when
            // there is none.
            Search search = null;
            foreach (Item item in folder.ChildItems)
            {
                if (item is Search)
                {
                    if (((Search)item).Url == url)
                    {
                        search = (Search)item;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    search = GetSearchByUrl(item as ItemContainer, url);
                    if (search != null)
                        break;
                }
            }

            // Return matching item
            return search;
        }
        /// <summary>
        /// Get All Searches with their LastExecution
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static SortedList<DateTime, Search> GetSearches(ItemContainer folder)
        {
            // Keys are LastExecution values. A search whose LastExecution is already a key, for
            // example a second search that was never run, goes in one tick later.
            SortedList<DateTime, Search> searches = new SortedList<DateTime, Search>();
            SortedList<DateTime, Search> innerSearches;
            foreach (Item item in folder.ChildItems)
            {
                // The Type check and the cast must agree. An item whose Type is Search but which
                // is not a Search would be null after "as", and reading LastExecution from it
                // would throw NullReferenceException.
                if (item.Type == ItemType.Search)
                    AddSearch(searches, item as Search);
                // Nested results are merged one by one, so a timestamp that repeats across folders
                // also moves on by a tick.
                if (item is ItemContainer)
                {
                    innerSearches = GetSearches((ItemContainer)item);
                    foreach (Search search in innerSearches.Values)
                    {
                        AddSearch(searches, search);
                    }
                }
            }
            return searches;
        }

        private static void AddSearch(SortedList<DateTime, Search> searches, Search search)
        {
            DateTime key = search.LastExecution;
            while (searches.ContainsKey(key))
                key = key.AddTicks(1);
            searches.Add(key, search);
        }

        /// <summary>
        /// Finds the first Search with the specified name
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="strName"></param>
        /// <returns>first Search with a matching name</returns>
        public static Search GetSearchByName(ItemContainer folder, string strName)
        {
            // Name comparison is exact and case-sensitive. When several searches share a name, the
            // first in depth-first order is returned.
            Search search = null;
            foreach (Item item in folder.ChildItems)
            {
                if (item is Search)
                {
                    if (((Search)item).Name == strName)
                    {
                        search = (Search)item;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    search = GetSearchByName(item as ItemContainer, strName);
                    if (search != null)
                        break;
                }
            }

            // Return matching item
            return search;
        }
        /// <summary>
        /// Finds the first Search with the specified method, engine and query
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="method"></param>
        /// <param name="engine"></param>
        /// <param name="query"></param>
        /// <returns>first Search with matching parameters</returns>
        public static Search GetSearchByParams(ItemContainer folder, Search.SearchMethod method, Search.Engines engine, string query)
        {
            // A match needs all three of engine, method and query to be equal; the query
            // comparison is case-sensitive.
            Search searchOut = null;
            Search search;
            foreach (Item item in folder.ChildItems)
            {
                search = item as Search;
                if (search != null)
                {
                    if (search.Searcher == engine && search.Method == method && search.Query == query)
                    {
                        searchOut = search;
                        break;
                    }
                    continue;
                }
                else if (item is ItemContainer)
                {
                    searchOut =  GetSearchByParams(item as ItemContainer, method, engine, query);
                    if (searchOut != null)
                        break;
                }
            }

            // Return matching item
            return searchOut;
        }
    }

}
