/*
 * Checks that the image helper raises one download task for each image an item carries, with the
 * target file placed under the profile's cache folder, and that a cached image can then be found,
 * copied under another id and deleted. The constructor creates a profile to learn its cache path
 * and subscribes Record to the static CreateEventTask event. Dispose unsubscribes before the base
 * cleanup, so tasks only holds calls made during the current test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.Profiles;

namespace Zalvozo.Tests.Entity
{
    public class ImageUtilityTests : ProfileFolder
    {
        /// <summary>
        /// One "id url file" line per raised task, in the order the tasks were raised.
        /// </summary>
        private readonly List<string> tasks = new List<string>();
        private readonly string cache;

        public ImageUtilityTests()
        {
            // The cache path ends in a backslash, so the expected file names below can append
            // "Images\\" or "Alerts\\" to it directly.
            cache = ProfileManager.CreateProfile("Ann", false, true) + "\\Cache\\";
            ImageUtility.CreateEventTask += Record;
        }

        /// <summary>
        /// The event is static, so a handler left subscribed would go on writing into this
        /// instance's list during other tests.
        /// </summary>
        public override void Dispose()
        {
            ImageUtility.CreateEventTask -= Record;
            base.Dispose();
        }

        [Fact]
        public void CreateImagesAsksForEachImageOfTheItem()
        {
            Community community = new Community { Image = "http://img.example/logo.png?size=2" };
            Bookmark bookmark = new Bookmark { Url = "http://www.example.org/page?q=1" };
            RssFeed feed = new RssFeed { Image = "http://feed.example/i.gif" };
            AlertCategory alerts = new AlertCategory { Image = "http://alerts.example/i.jpg", Thumbnail = "http://alerts.example/t.png" };

            // The folder has no image and adds no line. The bookmark's image is the favicon at its
            // host root, with the path and query dropped. The file extension comes from the URL
            // path, not the query: "logo.png?size=2" gives ".png". The alert thumbnail goes to
            // "Alerts" rather than "Images".
            foreach (Item item in new Item[] { community, bookmark, feed, alerts, new Folder() })
            {
                ImageUtility.CreateImagesForItem(item);
            }

            Assert.Equal(
                new[]
                {
                    community.Id + " http://img.example/logo.png?size=2 " + cache + "Images\\" + community.Id + ".png",
                    bookmark.Id + " http://www.example.org/favicon.ico " + cache + "Images\\" + bookmark.Id + ".ico",
                    feed.Id + " http://feed.example/i.gif " + cache + "Images\\" + feed.Id + ".gif",
                    alerts.Id + " http://alerts.example/i.jpg " + cache + "Images\\" + alerts.Id + ".jpg",
                    alerts.Id + " http://alerts.example/t.png " + cache + "Alerts\\" + alerts.Id + ".png"
                },
                tasks);
            // Creating the tasks also creates the cache Images folder on disk.
            Assert.True(Directory.Exists(Path.Combine(Folder, "Zalvozo", "Ann", "Cache", "Images")));
        }

        [Fact]
        public void ImagesAreFoundCopiedAndDeletedById()
        {
            Community community = new Community { Image = "http://img.example/logo.png" };
            Guid copyId = Guid.NewGuid();
            ImageUtility.CreateImagesForItem(community);
            // The target file name is the text after the last space in the recorded line. Writing
            // it stands in for the download, so the lookups below have a file to find.
            File.WriteAllText(tasks[0].Substring(tasks[0].LastIndexOf(' ') + 1), "image");

            string image = ImageUtility.GetImageFilename(community);
            // The lookup runs before the copy and the delete, while the source file still exists.
            ImageUtility.CopyImage(community, copyId);
            ImageUtility.DeleteImagesForItem(community);

            Assert.Equal(community.Id + ".png", Path.GetFileName(image));
            // The copy is found through a new item that carries only the copy id, so the file is
            // named by id alone.
            Assert.Equal("image", File.ReadAllText(ImageUtility.GetImageFilename(new Community { Id = copyId })));
            // After deletion the lookup returns null instead of a path to a missing file.
            Assert.Null(ImageUtility.GetImageFilename(community));
            Assert.Null(ImageUtility.GetThumbnailFilename(new Folder()));
        }

        /// <summary>
        /// Matches the event's (item, url, fileName) signature.
        /// </summary>
        private void Record(Item item, string url, string fileName)
        {
            tasks.Add(item.Id + " " + url + " " + fileName);
        }
    }
}
