/*
 * Supplies Item orderings by id, by name, by url, and by type then name or url, plus an equality
 * comparer over url and type. Comparers hands out one shared instance of each, built the first
 * time its property is read. Finder pairs one item with one comparer so that its FindPredicate can
 * be passed as a Predicate<Item> to list searches such as List.Find.
 */
using System;
using System.Collections.Generic;

using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.Objects.Comparers {
    /// <summary>
    /// Common comparers.
    /// </summary>
    public static class Comparers {
        /// <summary>
        /// Each field stays null until its property is first read, then holds the single instance
        /// returned on every later read.
        /// </summary>
        private static IdComparer idComparer;
        private static NameAndTypeComparer nameAndTypeComparer;
        private static NameComparer nameComparer;
        private static UrlComparer urlComparer;
        private static UrlAndTypeComparer urlAndTypeComparer;
        private static UrlAndTypeEqualityComparer urlAndTypeEqualityComparer;

        /// <summary>
        /// Gets the IdComparer instance.
        /// </summary>
        public static IComparer<Item> IdComparer {
            get {
                if (idComparer == null) { idComparer = new IdComparer(); }

                return idComparer;
            }
        }

        /// <summary>
        /// Gets the NameAndTypeComparer instance.
        /// </summary>
        public static IComparer<Item> NameAndTypeComparer {
            get {
                if (nameAndTypeComparer == null) { nameAndTypeComparer = new NameAndTypeComparer(); }

                return nameAndTypeComparer;
            }
        }

        /// <summary>
        /// Gets the NameComparer instance.
        /// </summary>
        public static IComparer<Item> NameComparer {
            get {
                if (nameComparer == null) { nameComparer = new NameComparer(); }

                return nameComparer;
            }
        }

        /// <summary>
        /// Gets the UrlComparer instance.
        /// </summary>
        public static IComparer<Item> UrlComparer {
            get {
                if (urlComparer == null) { urlComparer = new UrlComparer(); }

                return urlComparer;
            }
        }

        /// <summary>
        /// Gets the UrlAndTypeComparer instance.
        /// </summary>
        public static IComparer<Item> UrlAndTypeComparer {
            get {
                if (urlAndTypeComparer == null) { urlAndTypeComparer = new UrlAndTypeComparer(); }

                return urlAndTypeComparer;
            }
        }

        public static IEqualityComparer<Item> UrlAndTypeEqualityComparer {
            get {
                if (urlAndTypeEqualityComparer == null) { urlAndTypeEqualityComparer = new UrlAndTypeEqualityComparer(); }

                return urlAndTypeEqualityComparer;
            }
        }
    }

    public class Finder {
        private readonly IComparer<Item> comparer;
        private readonly Item item;

        public Finder(Item item, IComparer<Item> comparer) {
            this.item = item;
            this.comparer = comparer;
        }

        /// <summary>
        /// True when the comparer ranks the stored item and the candidate as equal, so with
        /// NameComparer any item of the same name matches, not only the same object.
        /// </summary>
        public bool FindPredicate(Item itemToCompare) {
            return comparer.Compare(item, itemToCompare) == 0;
        }
    }

    public class IdComparer : IComparer<Item> {
        /// <summary>
        /// Both items must be non-null because their Id is read directly.
        /// </summary>
        public int Compare(Item x, Item y) {
            return Comparer<Guid>.Default.Compare(x.Id, y.Id);
        }
    }

    public class NameAndTypeComparer : IComparer<Item> {
        public int Compare(Item x, Item y) {
            // Type is compared first by enum value; only items of the same type fall through to
            // the name comparison, so sorting groups all items of one type together.
            int result = Comparer<ItemType>.Default.Compare(x.Type, y.Type);

            if (result != 0) {
                return result;
            }

            // Comparer<string>.Default is culture-sensitive and places a null name before any
            // non-null name.
            return Comparer<string>.Default.Compare(x.Name, y.Name);
        }
    }

    public class NameComparer : IComparer<Item> {
        public int Compare(Item x, Item y) {
            return Comparer<string>.Default.Compare(x.Name, y.Name);
        }
    }

    public class UrlAndTypeComparer : IComparer<Item> {
        public int Compare(Item x, Item y) {
            int result = Comparer<ItemType>.Default.Compare(x.Type, y.Type);

            if (result != 0) {
                return result;
            }

            return Comparer<string>.Default.Compare(x.Url, y.Url);
        }
    }

    public class UrlAndTypeEqualityComparer : IEqualityComparer<Item> {
        /// <summary>
        /// Reuses the shared UrlAndTypeComparer, so two items are equal when they have the same
        /// type and urls that compare as equal.
        /// </summary>
        public bool Equals(Item x, Item y) {
            return Comparers.UrlAndTypeComparer.Compare(x, y) == 0;
        }

        public int GetHashCode(Item obj) {
            // Concatenates the url and the enum name: a Bookmark with url "a" hashes the string
            // "aBookmark", and a null url adds nothing.
            return (obj.Url + obj.Type).GetHashCode();
        }
    }

    public class UrlComparer : IComparer<Item> {
        public int Compare(Item x, Item y) {
            return Comparer<string>.Default.Compare(x.Url, y.Url);
        }
    }
}
