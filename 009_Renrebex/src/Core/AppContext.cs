/*
 * Creates and wires the app's shared service objects in three steps. The constructor creates them,
 * ApplyProperties copies in configuration and links the managers to their data and to each other,
 * and InitObjects starts them. ApplyProperties and InitObjects both use objects that only the
 * constructor assigns, and nothing here calls those two methods or sets the PropertiesApplied and
 * Initialized flags. After setup, lifecycle hooks forward start, resume and suspend to the grid
 * manager, event tracker and push notification manager.
 */
using System;
using Renrebex.Ads;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Settings;
using Renrebex.FunNetwork.Store;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Newtonsoft.Json;
using Windows.Storage;
using Windows.ApplicationModel;
using Renrebex.XAML;
using Renrebex.FunNetwork.Web;

namespace Renrebex.Core
{
    public class AppContext
    {
        /// <summary>
        /// Used as the log category for every message this class writes.
        /// </summary>
        private const string Tag = "AppContext";

        /// <summary>
        /// Has a public setter, and this class never assigns it, so it stays null until outside
        /// code stores an instance.
        /// </summary>
        public static AppContext Instance
        {
            get;
            set;
        }

        public bool PropertiesApplied
        {
            get;
            set;
        }

        public bool Initialized
        {
            get;
            set;
        }
        public FunNetwork.Settings.AppSettings AppSettings
        {
            get;
            private set;
        }
        public AppData AppData
        {
            get;
            private set;
        }
        public UserData UserData
        {
            get;
            private set;
        }
        public TalkingFriends.Events.IEventTracker EventTracker
        {
            get;
            private set;
        }
        public TalkingFriends.Events.IPushNotificationManager PushNotificationManager
        {
            get;
            private set;
        }
        public GridManager GridManager
        {
            get;
            private set;
        }
        public GridHtmlManager GridHtmlManager
        {
            get;
            private set;
        }
        public NewsManager NewsManager
        {
            get;
            private set;
        }
        public StoreManager StoreManager
        {
            get;
            private set;
        }

        public AppContext()
        {
            InstantiateObjects();
        }

        /// <summary>
        /// Runs from the base constructor. An override therefore executes before a derived class's
        /// constructor body and cannot rely on that class's own field initialization having
        /// finished.
        /// </summary>
        internal virtual void InstantiateObjects()
        {
            // Clearing the previous session's saved log is best-effort. Any exception is logged
            // and swallowed so that construction continues.
            try
            {
                Logger.ClearSavedLog();
                Logger.DebugT(Tag, "Last session log cleared.");
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, "Exception when clearing last session log. Message: {0}", e.Message);
            }
            
            Logger.DebugT(Tag, "Instantiating context...");

            AppSettings = new AppSettings();
            // The tracker and push manager come from their shared singleton instances rather than
            // being newly created, so every context uses the same two objects.
            EventTracker = TalkingFriends.Events.EventTracker.Instance;
            PushNotificationManager = TalkingFriends.Events.PushNotificationManager.Instance;
            AppData = new AppData();
            UserData = new UserData();
            GridManager = new GridManager();
            GridHtmlManager = new GridHtmlManager();
            NewsManager = new NewsManager();
            StoreManager = new StoreManager();
        }

        /// <summary>
        /// Reads AppConfiguration.ApplicationId, which throws InvalidOperationException if app code
        /// has not set it yet. This method therefore has to run after that assignment.
        /// </summary>
        internal virtual void ApplyProperties()
        {
            Logger.DebugT(Tag, "Applying properties");

            AppSettings.ApplicationId = AppConfiguration.ApplicationId;
            AppSettings.DevelPlatform = TalkingFriendsSettings.IsDevel;
            // Counts as passed only when the age gate result is exactly Passed; any other result
            // marks the user as not passed.
            UserData.IsPassedAgeGate = AgeGateControl.CurrentAgeGateResult == AgeGateResult.Passed;		        

            AppData.Settings = AppSettings;

            // Dependencies are set through properties. The grid manager is handed to both the HTML
            // and news managers, so those two depend on it as well as on AppData.
            GridManager.AppData = AppData;
            GridManager.UserData = UserData;
            GridHtmlManager.AppData = AppData;
            GridHtmlManager.GridManager = GridManager;
            NewsManager.AppData = AppData;
            NewsManager.GridManager = GridManager;
            StoreManager.UserData = UserData;

            Logger.DebugT(Tag, "Properties applied");
        }

        internal virtual void InitObjects()
        {
            Logger.DebugT(Tag, "Initializing context");

            // The device manager is initialized before any of the context's own objects.
            DeviceManager.Current.Initialize();

            AppData.Init();
            // The tracker and push manager receive the whole context rather than individual
            // members, so they see whatever ApplyProperties has already wired.
            EventTracker.Init(this);
            PushNotificationManager.Init(this);
            NewsManager.Init();
            GridHtmlManager.Init();
            GridManager.Init();

            Logger.DebugT(Tag, "Context initialized");
        }

        internal virtual void OnAppResume()
        {
            Logger.InfoT(Tag, "Resuming app...");

            // Grid data is rechecked first, and then the tracker and push manager are told about
            // the resume. Suspend below only notifies those two.
            GridManager.CheckAndReloadGridData(null);
            EventTracker.OnAppResume();
            PushNotificationManager.OnAppResume();

            Logger.InfoT(Tag, "App resumed");
        }

        internal virtual void OnAppSuspend()
        {
            Logger.InfoT(Tag, "Suspending app...");

            EventTracker.OnAppSuspend();
            PushNotificationManager.OnAppSuspend();

            Logger.InfoT(Tag, "App suspended");
        }

        /// <summary>
        /// Start follows the same order as resume, a grid check and then the tracker and push
        /// hooks, but writes no log lines.
        /// </summary>
        internal virtual void OnAppStart(string p)
        {
            GridManager.CheckAndReloadGridData(null);
            EventTracker.OnAppStart();
            PushNotificationManager.OnAppStart();
        }
    }
}
