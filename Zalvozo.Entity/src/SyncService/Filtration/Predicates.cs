/*
 * Static Predicate<Item> tests on an item's type or flags, usable directly with List.FindAll or
 * through an IFinder, as IsFlaggedFinder does.
 */
using System;

namespace Zalvozo.Entity.SyncService.Filtration
{
    public static class Predicates
    {
        /// <summary>
        /// Expects a non-null item; a null reference throws NullReferenceException.
        /// </summary>
        public static Boolean IsFlaggedPredicate(Zalvozo.Entity.Objects.Item item)
        {
            return item.IsFlagged;
        }

        public static Boolean IsRssFeedPredicate(Zalvozo.Entity.Objects.Item item)
        {
            return item is Zalvozo.Entity.Objects.RssFeed;
        }

        public static Boolean IsSubscribedAlertPredicate(Zalvozo.Entity.Objects.Item item)
        {
            // The RssFeed type test in IsSubscribedFeedPredicate runs first and && short-circuits,
            // so the cast only runs on RssFeed items.
            return IsSubscribedFeedPredicate(item)
                   && ((Zalvozo.Entity.Objects.RssFeed)item).IsAlertCategory;
        }

        public static Boolean IsSubscribedFeedPredicate(Zalvozo.Entity.Objects.Item item)
        {
            return (item is Zalvozo.Entity.Objects.RssFeed)
                   && ((Zalvozo.Entity.Objects.RssFeed)item).Subscribed;
        }

        public static Boolean IsBookmarkPredicate(Zalvozo.Entity.Objects.Item item)
        {
            return item is Zalvozo.Entity.Objects.Bookmark;
        }
    }
}
