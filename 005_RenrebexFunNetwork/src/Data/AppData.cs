using System.Reflection;
using Renrebex.FunNetwork.Settings;
using Renrebex.FunNetwork.Utils;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;

namespace Renrebex.FunNetwork.Data
{
    /// <summary>
    /// Identity of the running app (id, version, user agent, platform) and the backend addresses.
    /// The addresses are the local settings "ServerUrl", "ServerFallbackUrl" and
    /// "DevelopmentServerUrl"; the fallback and development ones default to the primary.
    /// </summary>
    public class AppData
    {
        private const string Tag = "AppData";

        private const string DefaultServerUrl = "http://apps.example";

        private static readonly IsolatedStorageProperty<string> setting_ServerUrl = new IsolatedStorageProperty<string>("ServerUrl", DefaultServerUrl);
        private static readonly IsolatedStorageProperty<string> setting_ServerFallbackUrl = new IsolatedStorageProperty<string>("ServerFallbackUrl", null);
        private static readonly IsolatedStorageProperty<string> setting_DevelopmentServerUrl = new IsolatedStorageProperty<string>("DevelopmentServerUrl", null);
        private static readonly IsolatedStorageProperty<string> setting_LastApplicationVersion = new IsolatedStorageProperty<string>("AppDataLastVersion", null);

        public AppSettings Settings { private get; set; }

        /// <summary>
        /// True for the first run after the app version changed; the managers then drop their caches.
        /// </summary>
        public bool IsUpdateState { get; private set; }

        public void Init()
        {
            // A version never stored before is a first install, not an update.
            var version = ApplicationVersion;
            IsUpdateState = setting_LastApplicationVersion.Exists && setting_LastApplicationVersion.Value != version;
            setting_LastApplicationVersion.Value = version;
            Logger.DebugT(Tag, "Init(applicationId={0}, version={1}, update={2}, server={3})", ApplicationId, version, IsUpdateState, ServerUrl);
        }

        public string ApplicationId
        {
            get { return Settings.ApplicationId; }
        }

        public string ApplicationVersion
        {
            get { return ApplicationInfoHelper.Version; }
        }

        public bool UsingDevelPlatform
        {
            get { return Settings.DevelPlatform; }
        }

        public string Platform
        {
            get { return DeviceManager.Current.OSType.ToString(); }
        }

        public string LibraryVersion
        {
            get { return typeof(AppData).GetTypeInfo().Assembly.GetName().Version.ToString(); }
        }

        public string UserAgent
        {
            get { return string.Format("{0}/{1} ({2}; {3})", ApplicationId, ApplicationVersion, Platform, LibraryVersion); }
        }

        public string ServerUrl
        {
            get { return setting_ServerUrl.Value; }
        }

        public string ServerFallbackUrl
        {
            get { return setting_ServerFallbackUrl.Value ?? ServerUrl; }
        }

        public string DevelopmentServerUrl
        {
            get { return setting_DevelopmentServerUrl.Value ?? ServerUrl; }
        }
    }
}
