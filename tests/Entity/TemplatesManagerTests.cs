/*
 * Checks that the template defaults read from the shipped file are written into a Configuration.
 * GetStylesLayoutsFromFile must succeed first, because SaveDefaultToConfiguration then copies one
 * stylesheet and one layout name for each item type.
 */
using Xunit;
using Zalvozo.Entity;

namespace Zalvozo.Tests.Entity
{
    public class TemplatesManagerTests
    {
        [Fact]
        public void DefaultsFromTheShippedFileFillTheConfiguration()
        {
            Configuration configuration = new Configuration();

            // It returns true only when the file was found and read. The save on the next line
            // relies on what it loaded.
            Assert.True(TemplatesManager.GetStylesLayoutsFromFile());
            TemplatesManager.SaveDefaultToConfiguration(configuration);

            // The twelve expected names come in two groups, six .css and then six .xsl, and follow
            // the order of the configuration properties below.
            Assert.Equal(
                new[]
                {
                    "Community.css", "Bookmark.css", "Folder.css", "RssFeed.css", "PodcastFeed.css", "AlertCategory.css",
                    "Community.xsl", "Bookmark.xsl", "Folder.xsl", "RssFeed.xsl", "PodcastFeed.xsl", "AlertCategory.xsl"
                },
                new[]
                {
                    configuration.CommunityDefaultCSS, configuration.BookmarkDefaultCSS, configuration.FolderDefaultCSS,
                    configuration.RSSDefaultCSS, configuration.PodcastDefaultCSS, configuration.AlertCatDefaultCSS,
                    configuration.CommunityDefaultLayout, configuration.BookmarkDefaultLayout, configuration.FolderDefaultLayout,
                    configuration.RSSDefaultLayout, configuration.PodcastDefaultLayout, configuration.AlertCatDefaultLayout
                });
        }
    }
}
