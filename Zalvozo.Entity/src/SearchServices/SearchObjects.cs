/*
 * Flags naming kinds of searchable objects with one bit each, so a set of kinds is built with
 * bitwise OR and tested with AND.
 */
using System;
namespace Zalvozo.Entity.SearchServices
{
    [FlagsAttribute()]
    public enum SearchObjects
    {
        None = 0,
        Community = 1,
        AlertCategory = 2,
        AlertItem = 4,
        Bookmark = 8,
        Folder = 16,
        PodcastFeed = 32,
        PodcastItem = 64,
        RssFeed = 128,
        RssItem = 256,
        Search = 512,
        WebNote = 1024,
        /// <summary>
        /// Covers the nine lowest bits, value 511, and leaves out Search and WebNote; All adds
        /// those two for 2047.
        /// </summary>
        Default = Community | AlertCategory | AlertItem | Bookmark | Folder | PodcastFeed | PodcastItem | RssFeed | RssItem,
        All = Community | AlertCategory | AlertItem | Bookmark | Folder | PodcastFeed | PodcastItem | RssFeed | RssItem | Search | WebNote
    }
}
