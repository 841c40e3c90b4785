/*
 * Holds the user's application settings in one object: login and password, update periods and item
 * lifetimes, alert marquee and popup parameters, default style and layout per item type, podcast
 * options and proxy settings. Most members are plain get/set pairs over private fields, and the
 * field initializers supply the defaults. A few static members derive paths from the default
 * profile or read defaults through ConfigurationHelper. Proxy data lives in six fields;
 * ProxySettings copies them into and out of a ProxySettings object and, when set, rebuilds the
 * proxy held in ProxyHolder through GetZalvozoProxy.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;

using Zalvozo.Util;
using Zalvozo.Entity.Profiles;
using Zalvozo.Entity.Objects;
using Zalvozo.Util.Inet;

namespace Zalvozo.Entity
{
	/// <summary>
	/// 
	/// </summary>
	public class Configuration: MarshalByRefObject
	{
        /// <summary>
        /// Returning null gives this MarshalByRefObject an infinite lease, so a remote reference to
        /// it keeps working for as long as the hosting process runs instead of being disconnected
        /// after the default lease time.
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// These are readonly statics, not consts, so other assemblies read the values at run time
        /// rather than compiling them in.
        /// </summary>
        public static readonly string IpcServerName = "Zalvozo";
        public static readonly string IpcObjectName = "SyncService";
        public static readonly string ImagesFolderName = "Images";
        public static readonly string AlertImagesFolderName = "Alerts";
        /// <summary>
        /// Unlike the two folder names above, this one ends with a backslash, so a file name can be
        /// appended to it directly.
        /// </summary>
        public static readonly string CommunityStylesheetsFolderName = "Styles\\";

        public const int MinimalFeedsUpdatePeriod = 5;
	    /// <summary>
	    /// The unit is minutes: 180 days × 24 hours × 60 minutes = 259200. It is the default for
	    /// both the RSS and the podcast lifetimes.
	    /// </summary>
	    const int _180_days = 259200;
        //Loading and Saving Configuration
        [XmlIgnore]
        public static Dictionary<string, string> ConfigurationTable { get { return configurationTable; } set { configurationTable = value; } }
        /// <summary>
        /// Being static, one table is shared by every Configuration instance. It starts as null and
        /// is filled only by whoever assigns the property; XmlSerializer does not write static
        /// members.
        /// </summary>
        static Dictionary<string, string> configurationTable = null;

        public string UpdateFileName { get { return updateFileName; } set { updateFileName = value; } }
		string updateFileName;

		public string SkipDesktopVersion { get { return skipDesktopVersion; } set { skipDesktopVersion = value; } }
		string skipDesktopVersion;
        public string SkipBrandVersion { get { return skipBrandVersion; } set { skipBrandVersion = value; } }
        string skipBrandVersion;

        public int DataVersion { get { return dataVersion; } set { dataVersion = value; } }
        public bool IsHomeChanged { get { return isHomeChanged; } set { isHomeChanged = value; } }

        public int TreatedUrlsDataVersion { get { return treatedUrlsDataVersion; } set { treatedUrlsDataVersion = value; } }
        int dataVersion;
        bool isHomeChanged;
        int treatedUrlsDataVersion;

        public bool SynchronizationPassed { get { return synchronizationPassed; } set { synchronizationPassed = value; } }
        bool synchronizationPassed;

        public bool SendToFriendZalvozoMailChosen { get { return sendToFriendZalvozoMailChosen; } set { sendToFriendZalvozoMailChosen = value; } }
        bool sendToFriendZalvozoMailChosen;
        
        public bool SendToFriendDoNotShow { get { return sendToFriendDoNotShow; } set { sendToFriendDoNotShow = value; } }
        bool sendToFriendDoNotShow;

        /// <summary>
        /// Defines state of the show again ask to disable alerts dialogs
        /// </summary>
        public int DisableAlertsDialogState { get { return disableAlertsDialogState; } set { disableAlertsDialogState = value; } }
        int disableAlertsDialogState;

        /// <summary>
        /// Defines state of the show again ask to confirm alerts publish dialogs
        /// </summary>
        public int ConfirmPublishDialogState { get { return confirmPublishDialogState; } set { confirmPublishDialogState = value; } }
        int confirmPublishDialogState;

		/// <summary>
		/// Get-only statics such as this one and MaxThreads are fixed in code and are not part of
		/// the saved settings.
		/// </summary>
		public static int RecentTagsCount { get { return 20; } }

        public static int MaxThreads { get { return 6; } }

		/// <summary>
		/// Read afresh from the default profile on every access, so it follows profile changes. It
		/// is normalised to end with a backslash: a path ending in Prof becomes Prof\, and a path
		/// that already ends in a backslash is returned unchanged.
		/// </summary>
		public static string ApplicationData
        {
            get
            {
                Profile p = ProfileManager.GetDefaultProfile();

                return p.ProfilePath.EndsWith("\\") ? p.ProfilePath : p.ProfilePath + "\\";
            }
        }

        /// <summary>
        /// Built on ApplicationData on every read, so the result is the Cache\ folder under the
        /// current default profile, always with a trailing backslash.
        /// </summary>
        public static string CacheFolder
        {
            get
            {
                StringBuilder sb = new StringBuilder(ApplicationData);
                sb.Append("Cache\\");
                return sb.ToString();
            }
        }

        public static int RescanInterval { get { return 30000; } }

        /// <summary>
        /// Anonymous only means that no password is stored. A null password counts as anonymous, an
        /// empty string does not, and Login is never checked. With no setter, XmlSerializer does
        /// not write this property.
        /// </summary>
        public bool IsAnonymous { get { return userPassword == null; } }

        public string Login
		{
			get {return userLogin;}
			set { userLogin = value; }
		}

		/// <summary>
		/// The attribute only names StringCrypter and creates an instance of it. The getter and
		/// setter keep the value exactly as given, so any encryption must be done by code that
		/// reads ZalvozoSecurityAttribute.Crypter.
		/// </summary>
		[ZalvozoSecurity(typeof(StringCrypter))]
		public string Password
		{
			get {return userPassword;}
			set { userPassword = value; }
		}

		public string UserAlias
		{
			get {return userAlias;}
			set { userAlias = value; }	// no encryption
		}

		/// <summary>
		/// XmlIgnore keeps the session id in memory only, so a reloaded configuration starts
		/// without one.
		/// </summary>
		[XmlIgnore]
		public string SessionId 
		{
			get {return __sessionId;}
			set { __sessionId = value; }
		}

        public string SearchEngine
        {
            get { return searchEngine; }
            set { searchEngine = value; }
        }

        /// <summary>
        /// Reads defaultAlertsUpdatePeriodInMinutes through ConfigurationHelper on every access,
        /// passing 60 as the default value. The field __AlertsRecheckFeed is initialised from this
        /// property, so a new Configuration starts with whatever the setting says when it is
        /// constructed.
        /// </summary>
        public static int DefaultAlertsUpdatePeriod
        {
            get
            {
                return (int)ConfigurationHelper.GetValue("defaultAlertsUpdatePeriodInMinutes", typeof(int), 60);
            }
        }

        /// <summary>
        /// Follows the same pattern with defaultFeedsUpdatePeriodInMinutes and a default of 60, and
        /// it seeds __FeedsRecheckFeed.
        /// </summary>
        public static int DefaultFeedsUpdatePeriod
        {
            get
            {
                return (int)ConfigurationHelper.GetValue("defaultFeedsUpdatePeriodInMinutes", typeof(int), 60);
            }
        }

        /// <summary>
        /// Resolved lazily when no folder is stored. The default iTunes folder is tried first, then
        /// the default media player folder, then a Zalvozo\Podcasts folder that is created if
        /// missing. The chosen path is cached in __strPodcastFolder, so later reads do not probe
        /// again. Setting null or an empty string makes the next read repeat the search.
        /// </summary>
        public string PodcastFolderPath
        {
            get
            {
                if (string.IsNullOrEmpty(__strPodcastFolder))
                {
                    // return default itunes folder, if it exists
                    if (PodcastUtility.DefaultiTunesFolderExists())
                    {
                        __strPodcastFolder = PodcastUtility.GetDefaultiTunesFolder();
                        return __strPodcastFolder;
                    }

                    // else return default mediaplayer folder, if it exist
                    if (PodcastUtility.DefaultMediaFolderExists())
                    {
                        __strPodcastFolder = PodcastUtility.GetDefaultMediaPlayerFolder();
                        return __strPodcastFolder;
                    }

                    // else return current userprofile/Zalvozo/Podcast folder
                    String sDefaultPodcastFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    sDefaultPodcastFolder += "\\Zalvozo\\Podcasts";
                    if (!Directory.Exists(sDefaultPodcastFolder))
                    {
                        // A failed create is ignored. The path is still cached and returned even
                        // though the directory may not exist, so callers that write there must
                        // cope with that.
                        try
                        {
                            Directory.CreateDirectory(sDefaultPodcastFolder);    
                        }
                        catch
                        {
                            // swallow
                        }
                    }
                    __strPodcastFolder = sDefaultPodcastFolder;
                    return __strPodcastFolder;
                }

                return __strPodcastFolder;
            }
            set
            {
                __strPodcastFolder = value;
            }
        }

        public int PodcastNumberItemsToDownload
        {
            get
            {
                return __PodcastNumberItemsToDownload;
            }
            set
            {
                __PodcastNumberItemsToDownload = value;
            }
        }

        public int PodcastSkipPeriodToDownload
        {
            get
            {
                return __PodcastSkipPeriodToDownload;
            }

            set
            {
                __PodcastSkipPeriodToDownload = value;
            }
        }

        public int RssItemsToShow
        {
            get
            {
                return __RssItemsToShow;
            }

            set
            {
                __RssItemsToShow = value;
            }
        }

        public bool SuppressSaveDialog
        {
            get { return __suppressSaveDialog; }
            set { __suppressSaveDialog = value; }
        }

        public int MarkReadAfter
        {
            get { return __MarkReadAfter; }
            set { __MarkReadAfter = value; }
        }

        public int AlertLifetime
        {
            get { return __AlertLifetime; }
            set { __AlertLifetime = value; }
        }

        public int SearchLifetime
        {
            get { return __SearchLifetime; }
            set { __SearchLifetime = value; }
        }

        public int RSSLifetime
        {
            get { return __RSSLifetime; }
            set { __RSSLifetime = value; }
        }

        public int PodcastLifetime
        {
            get { return __PodcastLifetime; }
            set { __PodcastLifetime = value; }
        }

        public int FeedUpdatePeriod
        {
            get { return __FeedsRecheckFeed; }
            set { __FeedsRecheckFeed = value; }
        }

        public int AlertUpdatePeriod
        {
            get { return __AlertsRecheckFeed; }
            set { __AlertsRecheckFeed = value; }
        }

        public bool SearchesEnabled
        {
            get { return __SearchesEnabled; }
            set { __SearchesEnabled = value; }
        }

        public bool AlertsManagerEnabled
        {
            get { return __AlertsManagerEnabled; }
            set { __AlertsManagerEnabled = value; }
        }

        public string ZipCode
        {
            get { return __ZipCode; }
            set { __ZipCode = value; }
        }

        public bool AlertsMarqueeEnabled
        {
            get { return __AlertsMarqueeEnabled; }
            set { __AlertsMarqueeEnabled = value; }
        }

        public bool AlertsPopupEnabled
        {
            get { return __AlertsPopupEnabled; }
            set { __AlertsPopupEnabled = value; }
        }

        public bool FullViewEnabled
        {
            get { return __FullViewEnabled; }
            set { __FullViewEnabled = value; }
        }

        public bool NewWindowPerAlert
        {
            get { return __newWindowPerAlert; }
            set { __newWindowPerAlert = value; }
        }

        public bool FlashTrayEnabled
        {
            get { return __FlashTrayEnabled; }
            set { __FlashTrayEnabled = value; }
        }

        //Alerts
        public int AlertsMaxDate
        {
            get { return __AlertsMaxDate; }
            set { __AlertsMaxDate = value; }
        }

        /// <summary>
        /// Maps the six listed item types to their default CSS properties. Any other type, such as
        /// Search, gets null, which callers must handle. GetDefaultLayoutbyType uses the same six
        /// cases, so a new type needs a case in both methods and its own CSS and Layout property
        /// pair.
        /// </summary>
        public string GetDefaultStylebyType(ItemType type)
        {
            switch (type)
            {
                case ItemType.Community:
                    return this.CommunityDefaultCSS;
                case ItemType.Bookmark:
                    return this.BookmarkDefaultCSS;
                case ItemType.RssFeed:
                    return this.RSSDefaultCSS;
                case ItemType.PodcastFeed:
                    return this.PodcastDefaultCSS;
                case ItemType.AlertCategory:
                    return this.AlertCatDefaultCSS;
                case ItemType.Folder:
                    return this.FolderDefaultCSS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null for the same unlisted types as GetDefaultStylebyType.
        /// </summary>
        public string GetDefaultLayoutbyType(ItemType type)
        {
            switch (type)
            {
                case ItemType.Community:
                    return this.CommunityDefaultLayout;
                case ItemType.Bookmark:
                    return this.BookmarkDefaultLayout;
                case ItemType.RssFeed:
                    return this.RSSDefaultLayout;
                case ItemType.PodcastFeed:
                    return this.PodcastDefaultLayout;
                case ItemType.AlertCategory:
                    return this.AlertCatDefaultLayout;
                case ItemType.Folder:
                    return this.FolderDefaultLayout;
                default:
                    return null;
            }
        }

        public string AlertCatDefaultCSS { get { return alertCatDefaultCSS; } set { alertCatDefaultCSS = value; } }
        string alertCatDefaultCSS;

        public string AlertCatDefaultLayout { get { return alertCatDefaultLayout; } set { alertCatDefaultLayout = value; } }
        string alertCatDefaultLayout;

        public string PodcastDefaultCSS { get { return podcastDefaultCSS; } set { podcastDefaultCSS = value; } }
        string podcastDefaultCSS;

        public string PodcastDefaultLayout { get { return podcastDefaultLayout; } set { podcastDefaultLayout = value; } }
        string podcastDefaultLayout;

        
        public string RSSDefaultCSS { get { return rssDefaultCSS; } set { rssDefaultCSS = value; } }
        string rssDefaultCSS;

        public string RSSDefaultLayout { get { return rssDefaultLayout; } set { rssDefaultLayout = value; } }
        string rssDefaultLayout;

        public string FolderDefaultCSS { get { return folderDefaultCSS; } set { folderDefaultCSS = value; } }
        string folderDefaultCSS;

        public string FolderDefaultLayout { get { return folderDefaultLayout; } set { folderDefaultLayout = value; } }
        string folderDefaultLayout;

        public string CommunityDefaultCSS { get { return communityDefaultCSS; } set { communityDefaultCSS = value; } }
        string communityDefaultCSS;

        public string CommunityDefaultLayout { get { return communityDefaultLayout; } set { communityDefaultLayout = value; } }
        string communityDefaultLayout;

        public string BookmarkDefaultCSS { get { return bookmarkDefaultCSS; } set { bookmarkDefaultCSS = value; } }
        string bookmarkDefaultCSS;

        public string BookmarkDefaultLayout { get { return bookmarkDefaultLayout; } set { bookmarkDefaultLayout = value; } }
        string bookmarkDefaultLayout;
		
        #region AlertsMarquee
        /// <summary>
        /// The marquee values and the popup values below start at 0 until they are loaded or set.
        /// Only popup_ShowSeconds has a non-zero default, which is 5.
        /// </summary>
        int _marquee_PauseDuration;
        int _marquee_ScrollRate;
        int _marquee_Top;
        int _marquee_Left;
        int _marquee_Width;

        public int marquee_PauseDuration { get { return _marquee_PauseDuration; } set { _marquee_PauseDuration = value; } }
        public int marquee_ScrollRate { get { return _marquee_ScrollRate; } set { _marquee_ScrollRate = value; } }
        public int marquee_Top { get { return _marquee_Top; } set { _marquee_Top = value; } }
        public int marquee_Left { get { return _marquee_Left; } set { _marquee_Left = value; } }
        public int marquee_Width { get { return _marquee_Width; } set { _marquee_Width = value; } }

        int _popup_ScrollRate;
        int _popup_PauseDuration;
        int _popup_PixelsToMoveBy;

        public int popup_ScrollRate { get { return _popup_ScrollRate; } set { _popup_ScrollRate = value; } }
        public int popup_PauseDuration { get { return _popup_PauseDuration; } set { _popup_PauseDuration = value; } }
        public int popup_PixelsToMoveBy { get { return _popup_PixelsToMoveBy; } set { _popup_PixelsToMoveBy = value; } }
        #endregion

        #region Style/Layout for Items

        int _popup_ShowSeconds = 5;
        public int popup_ShowSeconds { get { return _popup_ShowSeconds; } set { _popup_ShowSeconds = value; } }

        #endregion

        //Proxy server settings
        [ObsoleteAttribute("Use ProxySettings instead.")]
        public Zalvozo.Util.Inet.ProxyType ProxyServerType { get { return proxyType; } set { proxyType = value; } }
        Zalvozo.Util.Inet.ProxyType proxyType;

        [ObsoleteAttribute("Use ProxySettings instead.")]
        public string ProxyServerAddress { get { return proxyServerAddress; } set { proxyServerAddress = value; } }
        string proxyServerAddress;

        [ObsoleteAttribute("Use ProxySettings instead.")]
        public int ProxyServerPort { get { return proxyServerPort; } set { proxyServerPort = value; } }
        /// <summary>
        /// 8080 stays in effect until a saved or assigned value replaces it, including when
        /// ProxySettings is read before any proxy has been configured.
        /// </summary>
        int proxyServerPort = 8080;

        [ObsoleteAttribute("Use ProxySettings instead.")]
        [ZalvozoSecurity(typeof(StringCrypter))]
        public string ProxyServerUserName { get { return proxyServerUserName; } set { proxyServerUserName = value; } }
        string proxyServerUserName;

        [ObsoleteAttribute("Use ProxySettings instead.")]
        [ZalvozoSecurity(typeof(StringCrypter))]
        public string ProxyServerUserDomain { get { return proxyServerUserDomain; } set { proxyServerUserDomain = value; } }
        string proxyServerUserDomain;

        [ObsoleteAttribute("Use ProxySettings instead.")]
        [ZalvozoSecurity(typeof(StringCrypter))]
        public string ProxyServerUserPass { get { return proxyServerUserPass; } set { proxyServerUserPass = value; } }
        string proxyServerUserPass;

        /// <summary>
        /// The getter builds a new ProxySettings from the six proxy fields on every read. Changing
        /// the returned object therefore has no effect until it is assigned back. XmlIgnore keeps
        /// this composite out of XML.
        /// </summary>
        [XmlIgnore]
        public ProxySettings ProxySettings
        {
            get
            {
                ProxySettings proxySettings = new ProxySettings();
                proxySettings.ProxyType = proxyType;
                proxySettings.Address = proxyServerAddress;
                proxySettings.Port = proxyServerPort;
                proxySettings.Username = proxyServerUserName;
                proxySettings.Password = proxyServerUserPass;
                proxySettings.Domain = proxyServerUserDomain;
                return proxySettings;
            }
            set
            {
                // A null value resets only the proxy type, to UseIntegratedPc. The stored address,
                // port and credentials stay and are used again if the type is later switched to
                // UseProxyServer.
                if (value != null)
                {
                    this.proxyType = value.ProxyType;
                    this.proxyServerAddress = value.Address;
                    this.proxyServerPort = value.Port;
                    this.proxyServerUserName = value.Username;
                    this.proxyServerUserPass = value.Password;
                    this.proxyServerUserDomain = value.Domain;
                }
                else
                {
                    this.proxyType = ProxyType.UseIntegratedPc;
                }
                // Every assignment, including null, refreshes the proxy held in ProxyHolder.
                // Setting the obsolete properties one by one does not, so those setters do not
                // apply a change.
                ProxyHolder.WebProxy = this.GetZalvozoProxy();
            }
        }

        /// <summary>
        /// For old api support as $proxySettings will be removed;
        /// </summary>
        /// <returns></returns>
        public IWebProxy GetZalvozoProxy()
        {
            // Builds the proxy for the stored type. UseIntegratedPc gives the system default proxy
            // with the current user's default network credentials, and UseNoProxyServer gives
            // null. UseProxyServer gives a WebProxy for the stored host and port, for example port
            // 8080, carrying the stored user name, password and domain. A type not listed leaves
            // this empty WebProxy.
            IWebProxy proxy = new WebProxy();
            try
            {
                switch (this.proxyType)
                {
                    case ProxyType.UseIntegratedPc:
                        // DefaultWebProxy is shared across the process, so setting Credentials
                        // here changes them for every request that uses the default proxy.
                        proxy = WebRequest.DefaultWebProxy;
                        proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                        break;
                    case ProxyType.UseNoProxyServer:
                        proxy = null;
                        break;
                    case ProxyType.UseProxyServer:
                        WebProxy customProxy = new WebProxy(this.proxyServerAddress, this.proxyServerPort);
                        customProxy.Credentials = new NetworkCredential(this.proxyServerUserName, this.proxyServerUserPass, this.proxyServerUserDomain);
                        proxy = customProxy;
                        break;
                }
            }
            catch
            {
                // If building the proxy throws, for example when WebProxy cannot form a URI from
                // the stored host and port, the system default proxy is used instead. proxyType is
                // also changed to UseIntegratedPc, so the fallback becomes part of the settings
                // and later reads of ProxySettings report it.
                proxy = WebRequest.DefaultWebProxy;
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                this.proxyType = ProxyType.UseIntegratedPc;
            }
            return proxy;
        }

        #region Private Members
        //Alerts
        int __AlertsMaxDate = 1440;

        bool __suppressSaveDialog;

        int __PodcastSkipPeriodToDownload;

        bool __SearchesEnabled = true;
        bool __AlertsManagerEnabled = true;
		int __MarkReadAfter = 3;
		int __SearchLifetime = -1;
        int __RSSLifetime = _180_days;
        int __PodcastLifetime = _180_days;
		int __AlertLifetime = 10080;
		/// <summary>
		/// These initializers run the static properties above, so constructing a Configuration
		/// reads ConfigurationHelper. Values loaded afterwards overwrite these defaults.
		/// </summary>
		int __FeedsRecheckFeed = DefaultFeedsUpdatePeriod;
		int __AlertsRecheckFeed = DefaultAlertsUpdatePeriod;
		int __PodcastNumberItemsToDownload = 1;
        int __RssItemsToShow = 25;
		string userLogin;
		string userPassword;
		string userAlias;
		string __sessionId;
        string searchEngine = "google";
        bool __AlertsPopupEnabled = true;
        bool __FlashTrayEnabled = true;
        /// <summary>
        /// Null until PodcastFolderPath is first read or set; its getter fills in an empty value.
        /// </summary>
        string __strPodcastFolder;
        string __ZipCode;
        bool __AlertsMarqueeEnabled;
        bool __FullViewEnabled;
        bool __newWindowPerAlert;
        #endregion
    }
}
