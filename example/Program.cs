/*
 * Command-line example that loads a community from an XML file, prints each item with its type and
 * path, lists the items whose name contains the given text, prints the search address for that
 * text, then saves the community and loads it back to count its items. Exit code 0 means success,
 * 1 a failed read or round trip, and 2 too few arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SyncService.Filtration;
using Zalvozo.Util.Logging;

namespace Zalvozo.Example
{
    /// <summary>
    /// Reads a community file, prints its tree, the items whose name holds a text and the search
    /// address for that text, then saves the community and loads it back.
    /// Usage: Zalvozo.Example.exe community.xml text [saved.xml]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Zalvozo.Example.exe community.xml text [saved.xml]");
                return 2;
            }

            // Sets up log4net's basic configuration before the parser and serializer run.
            LogManagerFactory.LogManager.Configure();

            Community community = new Community();
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(args[0]);
                CommunityParser.Parse(document.DocumentElement, community);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException || e is FormatException)
            {
                // Only these read and parse failures become exit code 1; any other exception type
                // leaves Main uncaught.
                Console.Error.WriteLine("cannot read " + args[0] + ": " + e.Message);
                return 1;
            }

            PrintTree(community);

            ItemFilter filter = new ItemFilter { FilterOperand = FilterOperand.Contains };
            // The indexer names the field to test; with Contains, an item matches when its name
            // holds args[1] anywhere.
            filter["name"] = args[1];
            foreach (Item match in filter.Filter(new List<Community> { community }))
            {
                Console.WriteLine("match: " + match.GetPath());
            }

            Console.WriteLine("search: " + new Search { Query = args[1] }.Url);

            // Without a third argument a temporary file is used and then deleted, even when the
            // round trip failed.
            string fileName = args.Length > 2 ? args[2] : Path.GetTempFileName();
            // loaded stays null when saving returns false, and DeserializeCommunity is not called
            // in that case.
            Community loaded = CommunityParser.SerializeCommunity(community, fileName) ? CommunityParser.DeserializeCommunity(fileName) : null;
            if (args.Length <= 2)
            {
                File.Delete(fileName);
            }

            if (loaded == null)
            {
                Console.Error.WriteLine("cannot save and load " + fileName);
                return 1;
            }

            Console.WriteLine("saved and loaded: " + CountItems(loaded) + " items");
            return 0;
        }

        private static void PrintTree(Item item)
        {
            Console.WriteLine(item.Type + ": " + item.GetPath());

            ItemContainer container = item as ItemContainer;
            if (container != null)
            {
                foreach (Item child in container.ChildItems)
                {
                    PrintTree(child);
                }
            }
        }

        /// <summary>
        /// Counts every item below the container but not the container itself: a community with two
        /// folders of three bookmarks each gives 2 + 3 + 3 = 8.
        /// </summary>
        private static int CountItems(ItemContainer container)
        {
            int count = container.Count;
            foreach (Item child in container.ChildItems)
            {
                ItemContainer childContainer = child as ItemContainer;
                if (childContainer != null)
                {
                    count += CountItems(childContainer);
                }
            }

            return count;
        }
    }
}
