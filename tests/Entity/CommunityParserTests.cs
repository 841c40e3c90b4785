/*
 * Tests CommunityParser both ways: Parse fills a Community from an XML element tree, and
 * SerializeCommunity and DeserializeCommunity save it to a file and load it back. The parse tests
 * pin down how element names become item types, which values come from attributes or child
 * elements, how parents, sort order and paths are set, and which missing or unknown values raise
 * FormatException. Files are written under the folder given by the TemporaryFolder base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class CommunityParserTests : TemporaryFolder
    {
        /// <summary>
        /// One element of each kind the parser knows plus an Unknown element; the unnamed outer
        /// Folder holds the community's top-level items. Work/Play checks path escaping, the doubly
        /// escaped ampersand checks unescaping of names, and IsOpen appears once as an attribute
        /// and once as a child element.
        /// </summary>
        private const string Every =
            "<Community Id='7a1b0c2d-0000-4000-8000-000000000001'><Name>Home</Name><Url>http://home/</Url>" +
            "<Description>mine</Description><Image>http://home/i.png</Image><Status>Private</Status>" +
            "<Folder Id='7a1b0c2d-0000-4000-8000-000000000002'>" +
            "<Folder Id='7a1b0c2d-0000-4000-8000-000000000003' IsOpen='true'><Name>Work/Play</Name><AssociatedStatus>Public</AssociatedStatus>" +
            "<Bookmark Id='7a1b0c2d-0000-4000-8000-000000000004'><Name>Tom &amp;amp; Jerry</Name><Url>http://b/</Url>" +
            "<IsFlagged>true</IsFlagged><DateCreated>01/02/2020 03:04:05</DateCreated></Bookmark></Folder>" +
            "<Folder Id='7a1b0c2d-0000-4000-8000-000000000005'><Name>Open</Name><IsOpen>true</IsOpen></Folder>" +
            "<RssFeed Id='7a1b0c2d-0000-4000-8000-000000000006'><Name>Feed</Name><Url>http://f/rss</Url><Login>login</Login>" +
            "<Password>secret</Password><Image>image</Image><ImageLink>image link</ImageLink><Link>link</Link>" +
            "<RssItem Id='7a1b0c2d-0000-4000-8000-000000000007'><Name>Story</Name><Content>content</Content><Uid>uid</Uid></RssItem></RssFeed>" +
            "<PodcastFeed Id='7a1b0c2d-0000-4000-8000-000000000008'><Name>Show</Name><Url>http://p/rss</Url>" +
            "<PodcastItem Id='7a1b0c2d-0000-4000-8000-000000000009'><Name>Episode</Name><Enclosure>http://p/1.mp3</Enclosure></PodcastItem></PodcastFeed>" +
            "<AlertCategory Id='7a1b0c2d-0000-4000-8000-00000000000a' AutoSubscribe='true'><Name>Alerts</Name><Url>http://a/rss</Url>" +
            "<Thumbnail>http://a/t.png</Thumbnail><AlertItem Id='7a1b0c2d-0000-4000-8000-00000000000b'><Name>Alert</Name><Uid>alert</Uid></AlertItem></AlertCategory>" +
            "<Unknown Id='7a1b0c2d-0000-4000-8000-00000000000c'><Name>skipped</Name></Unknown>" +
            "<Search Id='7a1b0c2d-0000-4000-8000-00000000000d'><Name>Find</Name><Url>http://google.com/news?q=zalvozo</Url></Search>" +
            "<WebNote Id='7a1b0c2d-0000-4000-8000-00000000000e'><Name>Note</Name><Url>http://n/</Url></WebNote>" +
            "</Folder></Community>";

        [Fact]
        public void ParseBuildsTheTreeAndThePath()
        {
            // The unnamed Folder directly under Community is not itself an item: its children
            // become the community's items, so the path runs Home/Work/News.
            Community community = Parse(
                "<Community Id='7a1b0c2d-0000-4000-8000-000000000001'><Name>Home</Name>" +
                "<Folder Id='7a1b0c2d-0000-4000-8000-000000000002'>" +
                "<Folder Id='7a1b0c2d-0000-4000-8000-000000000003'><Name>Work</Name>" +
                "<Bookmark Id='7a1b0c2d-0000-4000-8000-000000000004'><Name>News</Name><Url>http://news.example/</Url></Bookmark>" +
                "</Folder></Folder></Community>");

            Folder work = (Folder)community.ChildItems[0];
            Bookmark news = (Bookmark)work.ChildItems[0];
            Assert.Equal("Home/Work/News", news.GetPath());
            Assert.Equal("http://news.example/", news.Url);

            // An XML comment inside the folder is skipped, so the bookmark is still the first
            // child.
            Community commented = Parse(
                "<Community Id='7a1b0c2d-0000-4000-8000-000000000001'><Name>Home</Name>" +
                "<Folder Id='7a1b0c2d-0000-4000-8000-000000000002'><!-- work -->" +
                "<Bookmark Id='7a1b0c2d-0000-4000-8000-000000000004'><Name>News</Name></Bookmark></Folder></Community>");
            Assert.Equal("News", commented.ChildItems[0].Name);
        }

        [Fact]
        public void ParseReadsEveryKindOfElement()
        {
            // Parsing runs under German culture; the expected date below shows the text is read
            // month first as UTC whatever the thread culture is.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Community community;
            try
            {
                community = Parse(Every);
            }
            finally
            {
                // Restores the culture even when Parse throws, since later tests run on the same
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(new Guid("7a1b0c2d-0000-4000-8000-000000000001"), community.Id);
            Assert.Equal(new[] { "Home", "http://home/", "mine", "http://home/i.png" }, new[] { community.Name, community.Url, community.Description, community.Image });
            Assert.Equal(CommunityStatus.Private, community.Status);
            // The Unknown element is dropped, so seven items remain, in document order.
            Assert.Equal(
                new[] { ItemType.Folder, ItemType.Folder, ItemType.RssFeed, ItemType.PodcastFeed, ItemType.AlertCategory, ItemType.Search, ItemType.WebNote },
                community.ChildItems.ConvertAll(item => item.Type).ToArray());
            // Each top-level item gets the community as parent and its position as SortOrder, so
            // the RssFeed, third in the list, has SortOrder 2.
            for (int i = 0; i < community.Count; i++)
            {
                Assert.Same(community, community.ChildItems[i].Parent);
                Assert.Equal(i, community.ChildItems[i].SortOrder);
            }

            Folder work = (Folder)community.ChildItems[0];
            Bookmark bookmark = (Bookmark)work.ChildItems[0];
            // The slash in the name Work/Play is written as an underscore in the path, leaving "/"
            // as the only separator.
            Assert.Equal("Work_Play", work.GetPath().Substring("Home/".Length));
            Assert.True(work.IsOpened);
            Assert.Equal(CommunityStatus.Public, work.AssociatedStatus);
            // The second folder gives IsOpen as a child element instead of an attribute, and it is
            // read the same way.
            Assert.True(((Folder)community.ChildItems[1]).IsOpened);
            // Loading the XML decodes the text once to "Tom &amp; Jerry"; the parser decodes it
            // again to a plain ampersand.
            Assert.Equal("Tom & Jerry", bookmark.Name);
            Assert.Same(work, bookmark.Parent);
            Assert.True(bookmark.IsFlagged);
            // The date is taken as UTC and stored converted to local time.
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToLocalTime(), bookmark.DateCreated);

            RssFeed feed = (RssFeed)community.ChildItems[2];
            RssItem story = (RssItem)feed.ChildItems[0];
            Assert.Equal(new[] { "http://f/rss", "login", "secret", "image", "image link", "link" },
                new[] { feed.Url, feed.Login, feed.Password, feed.Image, feed.ImageLink, feed.Link });
            Assert.Equal(new[] { "Story", "content", "uid" }, new[] { story.Name, story.Content, story.Uid });
            Assert.Same(feed, story.Parent);
            Assert.Equal("http://p/1.mp3", ((PodcastItem)((PodcastFeed)community.ChildItems[3]).ChildItems[0]).Enclosure);

            AlertCategory alerts = (AlertCategory)community.ChildItems[4];
            // The AutoSubscribe attribute is what sets Subscribed.
            Assert.True(alerts.Subscribed);
            Assert.Equal("http://a/t.png", alerts.Thumbnail);
            Assert.Equal("alert", ((AlertItem)alerts.ChildItems[0]).Uid);

            Search search = (Search)community.ChildItems[5];
            // The search's engine, method and query are all derived from its Url element.
            Assert.Equal(new object[] { "Find", Search.Engines.Google, Search.SearchMethod.News, "zalvozo" },
                new object[] { search.Name, search.Searcher, search.Method, search.Query });
            Assert.Equal("http://n/", community.ChildItems[6].Url);
        }

        [Fact]
        public void ParseRefusesIncompleteElements()
        {
            string start = "<Community Id='7a1b0c2d-0000-4000-8000-000000000001'><Name>Home</Name>";
            string folderStart = "<Folder Id='7a1b0c2d-0000-4000-8000-000000000002'>";

            // Each case leaves out or breaks one required value: a bookmark's Id, the community's
            // Name, a known Status and a feed's Url; every one must raise FormatException.
            Assert.Throws<FormatException>(() => Parse(start + folderStart + "<Bookmark><Name>no id</Name></Bookmark></Folder></Community>"));
            Assert.Throws<FormatException>(() => Parse("<Community Id='7a1b0c2d-0000-4000-8000-000000000001'>" + folderStart + "</Folder></Community>"));
            Assert.Throws<FormatException>(() => Parse(start + "<Status>Secret</Status>" + folderStart + "</Folder></Community>"));
            Assert.Throws<FormatException>(() => Parse(start + folderStart + "<RssFeed Id='7a1b0c2d-0000-4000-8000-000000000003'><Name>no url</Name></RssFeed></Folder></Community>"));
        }

        [Fact]
        public void ASavedCommunityLoadsBackWithItsTree()
        {
            // Builds the tree in code, with a folder, feeds and an alert category at the top and
            // the leaf types, feed and alert items included, placed directly in the folder.
            Community community = new Community { Name = "Home", Url = "http://home/" };
            Folder work = new Folder { Name = "Work" };
            community.InsertChild(work);
            community.InsertChild(new RssFeed { Name = "Feed", Url = "http://f/rss" });
            community.InsertChild(new PodcastFeed { Name = "Show", Url = "http://p/rss" });
            community.InsertChild(new AlertCategory { Name = "Alerts", Url = "http://a/rss" });
            foreach (Item item in new Item[] { new Bookmark(), new WebNote(), new RssItem(), new PodcastItem(), new AlertItem() })
            {
                // Name and Url come from the type, so each line compared later is distinct.
                item.Name = item.Type.ToString();
                item.Url = "http://" + item.Type + "/";
                work.InsertChild(item);
            }
            work.InsertChild(new Search { Name = "Find", Searcher = Search.Engines.Yahoo, Query = "zalvozo" });
            // Describe reads item.Parent.Id, so every item needs its parent set before saving and
            // comparing.
            CommunityParser.SetParentToItems(community);
            string fileName = Path.Combine(Folder, "community.xml");

            Assert.True(CommunityParser.SerializeCommunity(community, fileName));
            Community loaded = CommunityParser.DeserializeCommunity(fileName);

            // Type, name, url, parent id and sort order must match line by line, in tree order.
            Assert.Equal(string.Join("\n", Describe(community)), string.Join("\n", Describe(loaded)));
        }

        [Fact]
        public void OnlyASavedCommunityLoadsAndSavingNeedsTheFolder()
        {
            string bookmarkFile = Path.Combine(Folder, "bookmark.xml");
            using (Stream stream = File.Create(bookmarkFile))
            {
                // A file holding a serialized Bookmark rather than a Community.
                new XmlSerializer(typeof(Item)).Serialize(stream, new Bookmark { Name = "alone" });
            }

            // Loading returns null, not an exception, both for a file whose root is not a
            // community and for a missing file.
            Assert.Null(CommunityParser.DeserializeCommunity(bookmarkFile));
            Assert.Null(CommunityParser.DeserializeCommunity(Path.Combine(Folder, "missing.xml")));
            // Saving into a folder that does not exist returns false.
            Assert.False(CommunityParser.SerializeCommunity(new Community { Name = "Home" }, Path.Combine(Folder, "no", "community.xml")));
        }

        private static Community Parse(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            Community community = new Community();
            CommunityParser.Parse(document.DocumentElement, community);
            return community;
        }

        /// <summary>
        /// Flattens the tree depth first into one line per item, so two trees compare equal only
        /// with the same shape and order.
        /// </summary>
        private static List<string> Describe(ItemContainer container)
        {
            List<string> lines = new List<string>();
            foreach (Item item in container.ChildItems)
            {
                lines.Add(string.Join("|", item.Type, item.Name, item.Url, item.Parent.Id, item.SortOrder));
                if (item is ItemContainer)
                {
                    lines.AddRange(Describe((ItemContainer)item));
                }
            }

            return lines;
        }
    }
}
