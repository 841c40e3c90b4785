using System;
using System.IO;
using Xunit;
using Zalvozo.Entity;

namespace Zalvozo.Tests.Entity
{
    public class PodcastUtilityTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public PodcastUtilityTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UniqueNamesAreNumberedAsFilesAppear()
        {
            foreach (string expected in new[] { "show.mp3", "show1.mp3", "show2.mp3" })
            {
                string name = PodcastUtility.GetUniquePodcastName(folder, "show.mp3");
                Assert.Equal(expected, name);
                File.WriteAllText(Path.Combine(folder, name), "");
            }
            File.WriteAllText(Path.Combine(folder, "show"), "");

            Assert.Equal("show1", PodcastUtility.GetUniquePodcastName(folder, "show"));
        }

        [Fact]
        public void ItemsAreOutdatedAfterWholeDays()
        {
            Assert.True(PodcastUtility.IsOutdatedPodcastItem(3, DateTime.Now.AddDays(-4)));
            Assert.False(PodcastUtility.IsOutdatedPodcastItem(3, DateTime.Now.AddDays(-3).AddHours(-20)));
            Assert.False(PodcastUtility.IsOutdatedPodcastItem(0, DateTime.Now.AddYears(-1)));
        }
    }
}
