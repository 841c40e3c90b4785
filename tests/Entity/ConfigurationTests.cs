/*
 * Tests Configuration: update periods read through the static ConfigurationTable, the proxy that
 * setting ProxySettings puts into ProxyHolder, default style and layout names per item type, and
 * data folders taken from the default profile. Static state is set and reset inside the tests,
 * which relies on them not running in parallel.
 */
using System.Collections.Generic;
using System.Net;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.Profiles;
using Zalvozo.Util.Inet;

namespace Zalvozo.Tests.Entity
{
    public class ConfigurationTests
    {
        [Fact]
        public void UpdatePeriodsComeFromTheConfigurationTable()
        {
            // The table is read when a Configuration is constructed, so clearing it afterwards
            // leaves configured at 15 and 5.
            Configuration.ConfigurationTable = new Dictionary<string, string>
            {
                { "defaultFeedsUpdatePeriodInMinutes", "15" }, { "defaultAlertsUpdatePeriodInMinutes", "5" }
            };
            Configuration configured = new Configuration();
            // Clearing the table makes every lookup fall back to its default of 60 minutes and
            // leaves no table behind for other tests.
            Configuration.ConfigurationTable = null;
            Configuration unconfigured = new Configuration();

            Assert.Equal(new[] { 15, 5 }, new[] { configured.FeedUpdatePeriod, configured.AlertUpdatePeriod });
            Assert.Equal(new[] { 60, 60 }, new[] { unconfigured.FeedUpdatePeriod, unconfigured.AlertUpdatePeriod });
        }

        [Fact]
        public void ProxySettingsSetTheProxyOfEveryRequest()
        {
            Configuration configuration = new Configuration();

            // A proxy server with credentials becomes a WebProxy at the given address and port
            // whose NetworkCredential carries the user name, password and domain.
            configuration.ProxySettings = new ProxySettings
            {
                ProxyType = ProxyType.UseProxyServer, Address = "127.0.0.1", Port = 3128, Username = "user", Password = "secret", Domain = "home"
            };
            WebProxy custom = Assert.IsType<WebProxy>(ProxyHolder.WebProxy);
            NetworkCredential credentials = (NetworkCredential)custom.Credentials;
            Assert.Equal("http://127.0.0.1:3128/", custom.Address.AbsoluteUri);
            Assert.Equal(new[] { "user", "secret", "home" }, new[] { credentials.UserName, credentials.Password, credentials.Domain });
            Assert.Equal("127.0.0.1", configuration.ProxySettings.Address);

            // Choosing no proxy server sets the holder to null, which ProxyHolder treats as no
            // proxy.
            configuration.ProxySettings = new ProxySettings { ProxyType = ProxyType.UseNoProxyServer };
            Assert.Null(ProxyHolder.WebProxy);

            // Setting null restores the system default proxy, and the getter then reports settings
            // of the integrated type instead of null.
            configuration.ProxySettings = null;
            Assert.Same(WebRequest.DefaultWebProxy, ProxyHolder.WebProxy);
            Assert.Equal(ProxyType.UseIntegratedPc, configuration.ProxySettings.ProxyType);
        }

        [Fact]
        public void DefaultStylesAndLayoutsByType()
        {
            Configuration configuration = new Configuration
            {
                CommunityDefaultCSS = "c.css", BookmarkDefaultCSS = "b.css", RSSDefaultCSS = "r.css",
                PodcastDefaultCSS = "p.css", AlertCatDefaultCSS = "a.css", FolderDefaultCSS = "f.css",
                CommunityDefaultLayout = "c.xsl", BookmarkDefaultLayout = "b.xsl", RSSDefaultLayout = "r.xsl",
                PodcastDefaultLayout = "p.xsl", AlertCatDefaultLayout = "a.xsl", FolderDefaultLayout = "f.xsl"
            };
            // Search has no default style or layout and must give null for both, one past the six
            // named types.
            ItemType[] types = { ItemType.Community, ItemType.Bookmark, ItemType.RssFeed, ItemType.PodcastFeed, ItemType.AlertCategory, ItemType.Folder, ItemType.Search };
            string[] names = { "c", "b", "r", "p", "a", "f" };

            for (int i = 0; i < types.Length; i++)
            {
                Assert.Equal(i < names.Length ? names[i] + ".css" : null, configuration.GetDefaultStylebyType(types[i]));
                Assert.Equal(i < names.Length ? names[i] + ".xsl" : null, configuration.GetDefaultLayoutbyType(types[i]));
            }
        }

        [Fact]
        public void DataFoldersFollowTheDefaultProfile()
        {
            // Only Bob is created as the default profile, so the data folders must follow Bob and
            // not Ann, the profile created first.
            using (new ProfileFolder())
            {
                ProfileManager.CreateProfile("Ann", false, false);
                string bob = ProfileManager.CreateProfile("Bob", false, true);

                // Both paths end in a backslash, and the cache folder is the Cache subfolder of
                // the profile path.
                Assert.Equal(bob + "\\", Configuration.ApplicationData);
                Assert.Equal(bob + "\\Cache\\", Configuration.CacheFolder);
            }
        }
    }
}
