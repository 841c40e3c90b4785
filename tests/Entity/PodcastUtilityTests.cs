/*
 * Checks how downloaded podcast files are named and aged: file names get an increasing number
 * until they are unique in the folder, and items older than a set number of whole days are
 * outdated.
 */
using System;
using System.IO;
using Xunit;
using Zalvozo.Entity;

namespace Zalvozo.Tests.Entity
{
    public class PodcastUtilityTests : TemporaryFolder
    {
        [Fact]
        public void UniqueNamesAreNumberedAsFilesAppear()
        {
            // Each name is written to disk before the next call, so the number rises as files
            // appear. The number goes before the extension.
            foreach (string expected in new[] { "show.mp3", "show1.mp3", "show2.mp3" })
            {
                string name = PodcastUtility.GetUniquePodcastName(Folder, "show.mp3");
                Assert.Equal(expected, name);
                File.WriteAllText(Path.Combine(Folder, name), "");
            }
            File.WriteAllText(Path.Combine(Folder, "show"), "");

            // Without an extension, the number is appended to the end. "show1.mp3" does not clash
            // with "show1".
            Assert.Equal("show1", PodcastUtility.GetUniquePodcastName(Folder, "show"));
        }

        [Fact]
        public void ItemsAreOutdatedAfterWholeDays()
        {
            // With a limit of 3, four days is outdated. Three days and twenty hours is not, since
            // only whole days count.
            Assert.True(PodcastUtility.IsOutdatedPodcastItem(3, DateTime.Now.AddDays(-4)));
            Assert.False(PodcastUtility.IsOutdatedPodcastItem(3, DateTime.Now.AddDays(-3).AddHours(-20)));
            // A limit of 0 means items are never outdated.
            Assert.False(PodcastUtility.IsOutdatedPodcastItem(0, DateTime.Now.AddYears(-1)));
        }
    }
}
