/*
 * Coordinates the app's lifecycle from one static hub: build-mode setup, launch-argument parsing,
 * staged startup calls, and a game-scene state machine that starts, pauses, resumes and stops the
 * hosted IApplication. Startup expects BeforeAppInit, then BeforeMainLoaded with the application,
 * then BeforeMainLoadedContinue, then AfterMainLoaded, which throws if the version data was never
 * applied; AfterEngineInitialized then registers the shared instance for bus events. Callers
 * change three caller-keyed switches, and UpdateState turns their combined values into one call on
 * the application. Grid, news and push managers from the context feed static fields that drive the
 * grid button, the grid and news popups and the update dialog, each shown through the main thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Windows.Networking.Connectivity;
using Windows.UI.Xaml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrebex.Core;
using Renrebex.FunNetwork.Web;
using Renrebex.FunNetworks.Grid;
using GridManager = Renrebex.FunNetworks.Grid.GridManager;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Localization;
using Renrebex.Navigation;
using Renrebex.UI;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.XAML;

namespace Renrebex.Core {

    /// <summary>
    /// Instance is the object handed to the event bus; everything else is static, so one set of
    /// flags and URIs serves the whole process.
    /// </summary>
    public class AppManager: IEventListener {
        
        /// <summary>
        /// Registered with EventBus in AfterEngineInitialized, and also used as the lock that
        /// guards gameSceneRunning and gameSceneEntered in UpdateState.
        /// </summary>
        public static AppManager Instance = new AppManager();
        
        /// <summary>
        /// Raised after a fresh grid download has been parsed and passed to the application, with a
        /// null sender.
        /// </summary>
        public static event EventHandler OnNewGridDataDownloaded;
        /// <summary>
        /// Raised at the end of every grid load, cached or fresh, with a null sender and null args.
        /// </summary>
        public static event EventHandler OnGridDataReady;
        /// <summary>
        /// Raised from VideoGalleryData_OnVideoGalleryReady only when its ready flag is true.
        /// </summary>
        public static event EventHandler OnVideoGalleryReady;

        /// <summary>
        /// These three are raised by InfoMenuClosed, FullVersionPopupClosed and
        /// RecorderSharingListClosed, which pass the caller's sender and null args.
        /// </summary>
        public static event EventHandler OnInfoMenuClose;
        public static event EventHandler OnFullVersionPopupClose;

        public static event EventHandler OnRecorderSharingListClose;

        /// <summary>
        /// Null until BeforeAppInit copies AppContext.Instance.
        /// </summary>
        public static AppContext AppContext {
            get { return appContext; }
        }

        private const string TAG = "AppManager";

        /// <summary>
        /// Written only by VideoGalleryData_OnVideoGalleryReady.
        /// </summary>
        public static bool IsVideoGalleryReady { get; private set; }
        /// <summary>
        /// True while fetched news content is waiting to be shown; ShowNewsAsync clears it when it
        /// takes the news.
        /// </summary>
        public static bool IsNewsReady {
            get { return currentNewsContent != null; }
        }
        /// <summary>
        /// Both URIs come from GridHtmlManager_GridHtmlReady; a null string for either one makes
        /// this false.
        /// </summary>
        public static bool IsGridHtmlReady {
            get { return gridButtonUri != null && gridHtmlUri != null; }
        }

        /// <summary>
        /// Each switch is changed under a caller id such as "News" or "GridHtml"; UpdateState only
        /// reads whether each one is set.
        /// </summary>
        private static MultiSwitch preventGameTouchesSwitch = new MultiSwitch();
        private static MultiSwitch preventGamePlaybackSwitch = new MultiSwitch();
        private static MultiSwitch outsideGameSceneSwitch = new MultiSwitch();

        private static AppContext appContext;
        /// <summary>
        /// Set in BeforeMainLoaded; until then UpdateState and the grid button update do nothing.
        /// </summary>
        private static IApplication app;
        
        /// <summary>
        /// Stay null until the grid HTML manager reports; ShowGridHtmlAsync needs gridHtmlUri to
        /// open anything.
        /// </summary>
        private static Uri gridButtonUri = null;
        private static Uri gridHtmlUri = null;
        private static Uri gridNewsUri = null;
        /// <summary>
        /// Guards the check-and-set of isGridHtmlVisible so that two concurrent calls cannot both
        /// pass the check.
        /// </summary>
        private static object gridHtmlLock = new object();
        private static bool isGridHtmlVisible = false;
        
        /// <summary>
        /// The lock makes taking the pending news and clearing it one step; isNewsVisible stops
        /// FunNetwork_NewsReady from replacing pending news while a news popup is open.
        /// </summary>
        private static object isNewsReadyLock = new object();
        private static bool isNewsVisible = false;
        private static ImageButton gridButton;
        private static News currentNewsData;
        private static String currentNewsContent;

        /// <summary>
        /// shouldShowAppUpdateDialog follows each grid load; shownAppUpdateDialog, once true, keeps
        /// the dialog from showing again for the rest of the process.
        /// </summary>
        private static AppUpdateDialog appUpdateDialog;
        private static bool shouldShowAppUpdateDialog = false;
        private static bool shownAppUpdateDialog = false;
        private static string appUpdateUrl;

        /// <summary>
        /// appStarted makes AfterMainLoaded run OnAppStart once. gameSceneEntered means the
        /// application was started and not yet stopped; gameSceneRunning means it is started or
        /// resumed rather than paused or stopped.
        /// </summary>
        private static bool appStarted = false;
        private static bool gameSceneEntered = false;
        private static bool gameSceneRunning = false;


        private static object appUpdateDialogLock = new object();

        /// <summary>
        /// Filled by ParseLaunchArguments, which resets both on every call.
        /// </summary>
        public static bool RewardPush = false;
        public static Dictionary<string,string> pushData;

        /// <summary>
        /// Each Setup entry passes a build-mode name to the settings and then installs the platform
        /// extensions for the portable libraries.
        /// </summary>
        public static void SetupDevel(){
            Setup("Devel");
        }

        public static void SetupProd(){
            Setup("Prod");
        }

        public static void SetupRelease(){
            Setup("Release");
        }

        static void Setup(string buildMode) {
            TalkingFriendsSettings.SetBuildMode(buildMode);

            ExtendPortableLibs();
        }

        /// <summary>
        /// Expects Base64 text that decodes to UTF-8 JSON of string pairs. Example: a payload whose
        /// JSON has reward set to "true" leaves pushData with that key and RewardPush true; a value
        /// that is not a boolean leaves RewardPush false, because TryParse writes false on failure.
        /// Invalid Base64 or JSON throws out of this method.
        /// </summary>
        public static void ParseLaunchArguments(string args) {
            // Cleared first so that empty or whitespace args leave nothing behind from an earlier
            // launch.
            pushData = null;
            RewardPush = false;
            if (!string.IsNullOrWhiteSpace(args)) {
                byte[] launchArgBytes = Convert.FromBase64String(args);
                if (launchArgBytes.Length > 0) {
                    var dataString = Encoding.UTF8.GetString(launchArgBytes, 0, launchArgBytes.Length);
                    pushData = JsonConvert.DeserializeObject<Dictionary<string, string>>(dataString);
                    if (pushData != null && pushData.ContainsKey("reward")) {
                        Boolean.TryParse(pushData["reward"], out RewardPush);
                    }
                }
            }
        }

        /// <summary>
        /// Throws when AppContext.Instance is still null, before any other setup runs.
        /// </summary>
        public static void BeforeAppInit() {
            appContext = AppContext.Instance;
            if (appContext == null) {
                throw new ArgumentNullException("AppContext must be initialized in Main.Init after AppConfiguration.");
            }

            // Closing fires the ApplicationClosing bus event before the logger is cleaned up, so
            // bus listeners still run while logging works.
            NavigationManager.ApplicationClosing += ApplicationClosing;

            TalkingFriendsApplicationSettings.ApplyLanguage();
            UIThemeCustomXamlResourceLoader.Init();

            // The recorded-videos entry starts hidden; only the gallery-ready handler sets it
            // again.
            SettingsMenu.SetActive(SettingsProperty.UserRecordedVideos, false);
        }

        private static void ApplicationClosing(object sender, EventArgs e) {
            EventBus.Instance.FireEvent(CommonEvents.ApplicationClosing, null);
            Logger.Cleanup();
        }

        public static void AfterAppInit() {
            DeviceManager.Current.Initialize();
        }

        /// <summary>
        /// Stores the application even on repeat calls, but the PropertiesApplied flag, checked and
        /// set under a lock on the context, makes the rest run once per context.
        /// </summary>
        public static void BeforeMainLoaded(IApplication app){
            AppManager.app = app;

            lock (appContext) {
                if (appContext.PropertiesApplied) {
                    return;
                }
                appContext.PropertiesApplied = true;
            }

            // Properties are applied before PurchaseManager reads the store manager and before
            // handlers attach to the context's managers.
            appContext.ApplyProperties();

            PurchaseManager.Initialize(appContext.StoreManager);

            // From here on, grid loads, fresh downloads, grid HTML, news and push subscription
            // changes all reach this class's static handlers.
            appContext.GridManager.OnGridDataLoad += OnGridDataLoaded;
            appContext.GridManager.OnFreshGridDataDownload += OnFreshGridDataDownloaded;
            appContext.GridHtmlManager.OnGridHtmlReady += GridHtmlManager_GridHtmlReady;
            appContext.NewsManager.OnNewsReady += FunNetwork_NewsReady;
            appContext.PushNotificationManager.SubscriptionChanged += PushNotificationManager_SubscriptionChanged;
        }

        /// <summary>
        /// Runs InitObjects once per context using the Initialized flag, then watches network
        /// changes so that grid data reloads when a connection comes back.
        /// </summary>
        public static void BeforeMainLoadedContinue() {
            
            lock (appContext) {
                if (appContext.Initialized) {
                    return;
                }
                appContext.Initialized = true;
            }

            appContext.InitObjects();

            NetworkInformation.NetworkStatusChanged += OnNetworkStatusChanged;
        }

        /// <summary>
        /// An empty ApplicationVersion is taken as the sign that both BeforeMainLoaded steps were
        /// not called. Otherwise the current grid button state is pushed to the application, and
        /// OnAppStart starts on a worker thread on the first call only.
        /// </summary>
        public static void AfterMainLoaded(){

            if (string.IsNullOrWhiteSpace(appContext.AppData.ApplicationVersion)) {
                throw new InvalidOperationException("AppManager API has changed to support AppContext implementation. Make sure to call both AppManager.BeforeMainLoaded(IApplication app) and AppManager.BeforeMainLoadedContinue.");
            }

            UpdateGridButtonState(gridButtonUri);
            if (!appStarted) {
                appStarted = true;
                Task.Run(() => appContext.OnAppStart(null));
            }
        }

        public static void AfterEngineInitialized() {
            // The listener is registered only after the engine exists. ApplicationActivated and
            // ApplicationInitialized resume the app, ApplicationDeactivated and ApplicationClosing
            // suspend it, and PopupClosing signals a popup closing.
            EventBus.Instance.AddListener(CommonEvents.ApplicationLaunching, Instance);
            EventBus.Instance.AddListener(CommonEvents.ApplicationInitialized, Instance);
            EventBus.Instance.AddListener(CommonEvents.ApplicationClosing, Instance);
            EventBus.Instance.AddListener(CommonEvents.ApplicationActivated, Instance);
            EventBus.Instance.AddListener(CommonEvents.ApplicationDeactivated, Instance);
            EventBus.Instance.AddListener(CommonEvents.PopupClosing, Instance);
        }

        /// <summary>
        /// True when the outside-game-scene switch is not set.
        /// </summary>
        public static bool InGameState() {
            return !outsideGameSceneSwitch.IsSet();
        }

        /// <summary>
        /// Besides resetting the caller's outside switch, entering asks the application to refresh
        /// its size after the state update.
        /// </summary>
        public static void EnterGameScreen(string callerId) {
            outsideGameSceneSwitch.Reset(callerId);
            UpdateState();

            app.RefreshSize();
        }

        public static void LeaveGameScreen(string callerId) {
            outsideGameSceneSwitch.Set(callerId);
            UpdateState();
        }

        /// <summary>
        /// Playback, touch and scene changes all end in UpdateState, so every call re-evaluates the
        /// whole state, not just the switch it touched.
        /// </summary>
        public static void AllowGamePlayback(string callerId) {
            preventGamePlaybackSwitch.Reset(callerId);
            UpdateState();
        }

        public static void PreventGamePlayback(string callerId) {
            preventGamePlaybackSwitch.Set(callerId);
            UpdateState();
        }

        public static void StopTouchProcessing(string callerId){
            preventGameTouchesSwitch.Set(callerId);

            UpdateState();
        }

        public static void StartTouchProcessing(string callerId) {
            preventGameTouchesSwitch.Reset(callerId);

            UpdateState();
        }

        /// <summary>
        /// Turns the three switches into a single application call. Being outside the scene stops
        /// the game; blocked playback only pauses it; otherwise a game that is not running resumes
        /// if it was entered before, or starts if not. Example: News calls LeaveGameScreen while
        /// the game runs, so app.Stop runs and gameSceneEntered clears; EnterGameScreen later finds
        /// entered false and calls app.Start rather than Resume. Before BeforeMainLoaded supplies
        /// the application this returns at once, so earlier switch changes only take effect on the
        /// next call.
        /// </summary>
        static void UpdateState() {
            if (app == null) {
                return;
            }

            bool preventGameToProcessTouches = preventGameTouchesSwitch.IsSet();
            bool preventGameToPlayback = preventGamePlaybackSwitch.IsSet();
            bool outsideGameScene = outsideGameSceneSwitch.IsSet();

            if (outsideGameScene || preventGameToPlayback) {
                // -->pause
                if (gameSceneRunning) {
                    // The flag is tested outside and again inside the lock on Instance, so most
                    // calls skip locking while two threads still cannot both pause or stop.
                    lock (Instance) {
                        if (gameSceneRunning) {
                            gameSceneRunning = false;

                            // When both conditions hold, being outside the scene wins, so the game
                            // is stopped rather than paused.
                            if (outsideGameScene) {
                                // fully stop game
                                StopRecording();
                                gameSceneEntered = false;
                                app.Stop();
                            }
                            else if (preventGameToPlayback) {
                                // don't kill game, it's likely going to launch something and return right away
                                StopRecording();
                                app.Pause();
                            }
                        }
                    }
                }
                else {
                    // The scene is not running, but a paused scene must still be stopped and the
                    // entered flag cleared. A leave that arrives while paused would otherwise
                    // resume a scene that app.Stop never ran on.
                    if (outsideGameScene) {
                        lock (Instance) {
                            if (gameSceneEntered && !gameSceneRunning) {
                                StopRecording();
                                gameSceneEntered = false;
                                app.Stop();
                            }
                        }
                    }
                }
            }
            else {
                if (!gameSceneRunning) {
                    // -->resume

                    lock (Instance) {
                        // Same double check as the pause path, so only one thread starts or
                        // resumes.
                        if (!gameSceneRunning) {
                            gameSceneRunning = true;

                            if (gameSceneEntered) {
                                // Any recording is stopped before each start or resume, as it is
                                // before each pause and stop.
                                StopRecording();
                                app.Resume();
                            }
                            else {
                                StopRecording();
                                gameSceneEntered = true;
                                app.Start();
                            }
                        }
                    }
                }
                else {
                    // Reached only while the game is already running; the call that starts or
                    // resumes it does not pass the touch switch on.
                    if (preventGameToProcessTouches) {
                        app.StopTouchProcessing();
                    }
                    else {
                        app.StartTouchProcessing();
                    }
                }
            }
        }
        
        /// <summary>
        /// Reloads grid data on a worker thread only when the change leaves an internet connection
        /// available; losing the connection does nothing.
        /// </summary>
        private static void OnNetworkStatusChanged(Object sender) {
            if (CommonUtils.IsInternetConnectionAvailable()) {
                Task.Run(() => {
                    if (appContext != null && appContext.GridManager != null) {
                        appContext.GridManager.CheckAndReloadGridData(null);
                    }
                });
            }
        }

        /// <summary>
        /// Activation and initialization resume the context on a worker thread and then lift the
        /// playback block. Deactivation and closing block playback first, which pauses the game,
        /// and then suspend the context on the calling thread. Every case uses the one caller id
        /// AppManagerOnEvent.
        /// </summary>
        public void OnEvent(int eventId, object eventData) {
            switch(eventId) {
                case CommonEvents.ApplicationActivated:
                case CommonEvents.ApplicationInitialized:
                    if(appContext != null) {
                        Task.Run(() => appContext.OnAppResume());
                    }
                    AllowGamePlayback("AppManagerOnEvent");
                    break;
                case CommonEvents.ApplicationDeactivated:
                case CommonEvents.ApplicationClosing:
                    PreventGamePlayback("AppManagerOnEvent");
                    if (appContext != null) {
                        appContext.OnAppSuspend();
                    }
                    break;
                case CommonEvents.PopupClosing:
                    if (app != null) {
                        app.OnPopupClosing();
                    }
                    break;
            }
        }

        /// <summary>
        /// A null string clears the matching URI, and a malformed one makes the Uri constructor
        /// throw. Old and new button URIs are compared with Uri's equality operator, so the
        /// application hears only of a different address, including a change to or from null.
        /// </summary>
        private static void GridHtmlManager_GridHtmlReady(string htmlUrl, string uri) {
            var oldGridButtonUri = gridButtonUri;
            gridHtmlUri = htmlUrl != null ? new Uri(htmlUrl) : null;
            gridButtonUri = uri != null ? new Uri(uri) : null;
            if (oldGridButtonUri != gridButtonUri) {
                UpdateGridButtonState(gridButtonUri);                
            }
        }

        /// <summary>
        /// Posts to the main thread and reads gridButtonUri when that callback runs, passing the
        /// address and whether one exists.
        /// </summary>
        static void UpdateGridButtonState(Uri newGridButtonUri) {
            if (app != null) {
                CommonUtils.RunOnMainThreadAsync(() => {
                    app.UpdateGridButtonUri(gridButtonUri);
                    app.UpdateGridButtonState(gridButtonUri != null);
                });
            }
        }

        /// <summary>
        /// Runs the normal load handling first, so GridManager has parsed the JSON before the
        /// application hears of the new download and before OnNewGridDataDownloaded fires.
        /// </summary>
        private static void OnFreshGridDataDownloaded(JObject jsonData, DateTime gridDateTime){
            OnGridDataLoaded(jsonData, gridDateTime);

            if (app is IGridDataConsumer) {
                var firstInstall = GridManager.Instance.FirstInstall;
                ((IGridDataConsumer) app).OnNewGridDownloaded(firstInstall, false);
            }

            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot lead to a null call.
            EventHandler newGridDataDownloadedHandler = OnNewGridDataDownloaded;
            if (newGridDataDownloadedHandler != null) {
                newGridDataDownloadedHandler(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null result from ParseProperty sets shouldShowAppUpdateDialog false; any other value
        /// becomes the address ShowAppUpdateDialog opens.
        /// </summary>
        private static void OnGridDataLoaded(JObject jsonData, DateTime gridDateTime){
            appUpdateUrl = jsonData.ParseProperty("updateUrl");
            shouldShowAppUpdateDialog = appUpdateUrl != null;

            GridManager.Instance.ParseJson(jsonData);

            if (app is IGridDataConsumer) {
                ((IGridDataConsumer)app).OnGridDataAvailable(jsonData);
            }

            EventHandler gridDataReadyHandler = OnGridDataReady;
            if (gridDataReadyHandler != null) {
                gridDataReadyHandler(null, null);
            }
        }

        /// <summary>
        /// Passed on only after BeforeMainLoaded has set the application.
        /// </summary>
        private static void PushNotificationManager_SubscriptionChanged(bool subscribed) {
            if (app != null) {
                app.OnPushNotificationSubscriptionChanged(subscribed);
            }
        }

        public static void VideoGalleryButtonClicked() {
            if (appContext != null) {
                var isVideoGalleryReady = IsVideoGalleryReady;
            }
        }

        private static void VideoGalleryData_OnVideoGalleryReady(object sender, object e) {
            var isVideoGalleryReady = false;
            IsVideoGalleryReady = isVideoGalleryReady;

            SettingsMenu.SetActive(SettingsProperty.UserRecordedVideos, isVideoGalleryReady);

            if (isVideoGalleryReady) {
                EventHandler videoGalleryReadyHandler = OnVideoGalleryReady;
                if (videoGalleryReadyHandler != null) {
                    videoGalleryReadyHandler(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Posts ShowGridHtmlAsync to the main thread and returns without waiting for it.
        /// </summary>
        public static void ShowGridHtml() {
            CommonUtils.RunOnMainThreadAsync(async () => {
                await ShowGridHtmlAsync();
            });
        }
        /// <summary>
        /// Opens the grid page as a popup with the game left; a link the user clicked is passed on
        /// only after a child-lock check in child mode.
        /// </summary>
        public static async Task ShowGridHtmlAsync() {
            lock (gridHtmlLock) {
                if (isGridHtmlVisible) {
                    // already showing
                    return;
                }

                // prevent showing more than one
                isGridHtmlVisible = true;
            }

            // Without internet, playback is blocked only while the message shows, and the visible
            // flag is cleared so a later call can try again.
            if (!CommonUtils.IsInternetConnectionAvailable()) {
                PreventGamePlayback("GridNoInternet");

                await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, LocalizationManager.Ok);

                AllowGamePlayback("GridNoInternet");
                
                isGridHtmlVisible = false;
                return;
            }

            // If the context, the grid URI or its manager is missing, nothing is shown and the
            // flag is just cleared.
            if (appContext != null && gridHtmlUri != null && appContext.GridHtmlManager != null) {
                LeaveGameScreen("GridHtml");
                
                var newsControl = new NewsControl {
                    NewsUri = gridHtmlUri
                };

                // The manager hears Opened before the popup shows, then Clicked at most once, then
                // Closed.
                appContext.GridHtmlManager.Opened(gridHtmlUri);

                bool result = await newsControl.ShowAsPopupAsync();

                bool redirectToUri = true;
                // In child mode a clicked link passes only when ChildLockControl reports Success;
                // any other result drops the click, but Closed is still reported.
                if (TalkingFriendsApplicationSettings.IsChildMode && newsControl.ClickedUri != null) {
                    var childLockControl = new ChildLockControl();
                    await childLockControl.ShowAsPopupAsync();
                    redirectToUri = childLockControl.Result == ChildLockResult.Success;
                }

                if (redirectToUri && newsControl.ClickedUri != null) {
                    appContext.GridHtmlManager.Clicked(newsControl.ClickedUri);
                }

                appContext.GridHtmlManager.Closed();

                EnterGameScreen("GridHtml");
            }

            isGridHtmlVisible = false;
        }

        /// <summary>
        /// Keeps only the latest news that has content, and ignores deliveries while a news popup
        /// is open so the shown item is not overwritten.
        /// </summary>
        private static void FunNetwork_NewsReady(News news, string newsContent) {
            if (!isNewsVisible && newsContent != null) {
                currentNewsData = news;
                currentNewsContent = newsContent;
            }
        }

        /// <summary>
        /// Does nothing when no news is pending.
        /// </summary>
        public static void ShowNewsMaybe(){
            if (IsNewsReady) {
                ShowNews();
            }
        }

        static void ShowNews() {
            CommonUtils.RunOnMainThreadAsync(async () => {
                await ShowNewsAsync();
            });
        }
        /// <summary>
        /// Takes the pending news and clears it under the lock, so two calls cannot show the same
        /// item; the second finds nothing and returns. The rest follows the grid page's order of
        /// popup, child lock, Opened, Clicked and Closed, using the item's full-screen URL.
        /// </summary>
        public static async Task ShowNewsAsync() {
            News curNews = null;
            lock (isNewsReadyLock) {
                if (IsNewsReady) {
                    curNews = currentNewsData;
                    currentNewsData = null;
                    currentNewsContent = null;
                }
            }

            if (curNews != null) {
                isNewsVisible = true;

                LeaveGameScreen("News");

                var newsControl = new NewsControl {
                    NewsUri = new Uri(curNews.FullScreenNewsHtmlUrl)
                };
                appContext.NewsManager.Opened(newsControl.NewsUri);

                bool result = await newsControl.ShowAsPopupAsync();

                bool redirectToUri = true;
                if (TalkingFriendsApplicationSettings.IsChildMode && newsControl.ClickedUri != null) {
                    var childLockControl = new ChildLockControl();
                    await childLockControl.ShowAsPopupAsync();
                    redirectToUri = childLockControl.Result == ChildLockResult.Success;
                }

                if (redirectToUri && newsControl.ClickedUri != null) {
                    appContext.NewsManager.Clicked(newsControl.ClickedUri);
                }

                appContext.NewsManager.Closed();

                // Cleared before returning to the game, so news arriving from here on is kept for
                // the next ShowNewsMaybe.
                isNewsVisible = false;

                EnterGameScreen("News");
            }
        }

        /// <summary>
        /// Shows at most once per process, and only after a grid load supplied an update URL. The
        /// shown flag is set before posting to the main thread, so a second call made before the
        /// dialog appears is ignored as well.
        /// </summary>
        public static void ShowAppUpdateDialog() {
            if (shouldShowAppUpdateDialog && !shownAppUpdateDialog) {
                shownAppUpdateDialog = true;
                
                CommonUtils.RunOnMainThreadAsync(async () => {
                    appUpdateDialog = new AppUpdateDialog(new Uri(appUpdateUrl, UriKind.RelativeOrAbsolute));
                    await appUpdateDialog.ShowAsPopupAsync();
                    // Cleared under the same lock HideAppUpdateDialog uses, so the field ends up
                    // null whether the user or Hide closed the dialog.
                    lock (appUpdateDialogLock) {
                        appUpdateDialog = null;
                    }
                });
            }
        }

        /// <summary>
        /// Reads the field once without the lock to return early in the common case, then reads it
        /// again under the lock because the dialog may have closed in between.
        /// </summary>
        public static void HideAppUpdateDialog() {
            var localAppUpdateDialog = appUpdateDialog;
            if (localAppUpdateDialog == null) {
                return;
            }

            lock (appUpdateDialogLock) {
                localAppUpdateDialog = appUpdateDialog;
                if (localAppUpdateDialog == null) {
                    return;
                }

                // The field is cleared here too, so the popup's own completion later finds nothing
                // left to clear.
                localAppUpdateDialog.Visibility = Visibility.Collapsed;
                localAppUpdateDialog.Close();
                appUpdateDialog = null;
            }
        }

        /// <summary>
        /// Each of these three raises its event only when it has subscribers, passing the sender
        /// through with null args.
        /// </summary>
        public static void InfoMenuClosed(object sender){
            if (OnInfoMenuClose != null){
                OnInfoMenuClose(sender, null);            
            }
        }

        public static void FullVersionPopupClosed(object sender){
            if (OnFullVersionPopupClose != null){
                OnFullVersionPopupClose(sender, null);
            }
        }

        public static void RecorderSharingListClosed(object sender){
            if (OnRecorderSharingListClose != null){
                OnRecorderSharingListClose(sender, null);
            }
        }

        /// <summary>
        /// Obsolete with the error flag set, so any call to these three members fails to compile;
        /// each message names the member that replaces it.
        /// </summary>
        [Obsolete("Replace with Engine.Instance.InitializeListenerAsync(string microphoneIconName).", true)]
        public async static Task InitializeListenerAsync(string microphoneIconName = null) {
        }

        [Obsolete("Replace with CrashReports.OnUnhandledException(Exception e).", true)]
        public static void OnUnhandledException(Exception e) {
        }

        [Obsolete("Replace with CrashReports.ShowCrashReportIfAvailable().", true)]
        public async static Task OnCrashReport() {
        }

        static void ExtendPortableLibs() {
            PlatformPCL.PlatformExt.Extend();
        }

        /// <summary>
        /// Does nothing when no RecordButton instance exists.
        /// </summary>
        static void StopRecording() {
            if (RecordButton.Instance != null) {
                RecordButton.Instance.StopRecording();
            }
        }
    }

}
