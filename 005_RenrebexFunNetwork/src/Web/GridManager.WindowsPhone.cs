using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Windows.Phone.Management.Deployment;
using Newtonsoft.Json.Linq;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Utils;
using Log = Renrebex.WinUtils.Log;

namespace Renrebex.FunNetwork.Web {
    /// <summary>
    /// Offers API for accessing backend grid data. Handles processes of refreshing and
    /// caching of grid data from backend.
    /// </summary>
    public class GridManager {
        /// <summary>
        /// <para>
        /// Fired when grid data from cache is available.
        /// </para>
        /// <para>
        /// Some parameters might not be relevant at the time of initial data availability
        /// (when this event is fired).
        /// </para>
        /// </summary>
        public event Action<JObject, DateTime> OnGridDataLoad;

        /// <summary>
        /// Fired when fresh grid data from backend is available. This event is not fired
        /// when grid data was loaded from cache even if refresh procedure was triggered
        /// by this event before. If by any chance new fetched grid data will match the
        /// currently presented then this event is still NOT fired.
        /// </summary>
        public event Action<JObject, DateTime> OnFreshGridDataDownload;

        /// <summary>
        /// Currently available grid from server. Initialized to null at app start and is asynchronously
        /// filled with loaded grid from cache; otherwise, server grid is used. This method offers
        /// <see cref="OnGridDataLoad"/> and <see cref="OnFreshGridDataDownload"/> events that
        /// notifies the client of new grid's presence. Note that this variable equals null if
        /// <see cref="OnGridDataLoad"/> hasn't been fired yet.
        /// </summary>
        public JObject GridJson { get; private set; }

        /// <summary>
        /// <see cref="AppData"/> of the running app.
        /// </summary>
        public AppData AppData { get; set; }

        /// <summary>
        /// <see cref="UserData"/> of the running app.
        /// </summary>
        public UserData UserData { get; set; }

        private IDeviceManager Device {
            get {
                return DeviceManager.Current;
            }
        }

        private const string Tag = "GridManager";

        # region Lock

        /// <summary>
        /// Guards GridJson, IsGridLoading, AvailableApps and the server-selection settings. Init,
        /// the push entry points and every response handler take it before touching them.
        /// </summary>
        private readonly object GridLock = new object();

        # endregion

        # region Settings

        private static readonly IsolatedStorageProperty<bool> setting_IsDevServerMode = new IsolatedStorageProperty<bool>("IsDevelModeActive", false);
        private static readonly IsolatedStorageProperty<bool> setting_IsFallbackServerActive = new IsolatedStorageProperty<bool>("IsOnFallbackUrlSetting", false);
        private static readonly IsolatedStorageProperty<long> setting_LastGridRefreshTime = new IsolatedStorageProperty<long>("LastGridRefreshTime", 0L);
        private static readonly IsolatedStorageProperty<long> setting_NextGridRefreshTime = new IsolatedStorageProperty<long>("NextGridRefreshTime", 0L);

        # endregion

        # region Public API

        /// <summary>
        /// <para>
        /// Initializes grid manager: reads existing grid from cache and asynchronously triggers
        /// refresh procedure. Non-blocking method call; therefore, grid data within grid manager
        /// is available at the time <see cref="OnGridDataLoad"/> is fired. This method must be called
        /// as soon as possible.
        /// </para> 
        /// <para>
        /// Hint: to check if the grid is already loaded check if <see cref="GridJson"/> variable is
        /// not null.
        /// </para>
        /// </summary>
        public void Init() {
            Log.Logger.DebugT(Tag, "Init()");
            Task.Run(() => {
                lock (GridLock) {
                    // After an app update the cached grid is discarded rather than shown. In that
                    // case OnGridDataLoad is not fired and GridJson stays null until a fresh
                    // download arrives.
                    if (AppData.IsUpdateState) {
                        DeleteGridData();
                    } else {
                        LoadGridDataInternal();

                        // The event fires only when the cache existed and parsed. If no refresh
                        // was ever recorded, the stored time is 0 and the date passed is the one
                        // that 0 milliseconds converts to.
                        if (GridJson != null && OnGridDataLoad != null) {
                            // Fire event
                            var dateTime = setting_LastGridRefreshTime.Value.ToDateTime();
                            OnGridDataLoad(GridJson, dateTime);
                        }
                    }
                }
            }).FailOnException();
        }

        /// <summary>
        /// If this push data itself requires a fresh grid or it's a rewarded push (that always triggers refresh)
        /// this method call will trigger grid reload process that could end on <see cref="OnFreshGridDataDownload"/>
        /// called.
        /// </summary>
        public void CheckAndReloadGridData(IDictionary<string, string> pushData) {
            Log.Logger.DebugT(Tag, "CheckAndReloadGridData: {0}", pushData.ToDebugString());
            // Computed outside the lock because it only reads the push dictionary. A missing or
            // unparseable "reward" value counts as not rewarded.
            var rewardedPush = IsRewardedPush(pushData);
            lock (GridLock) {
                // A non-rewarded push reloads only when the refresh time has been reached; a
                // rewarded one always requests.
                CheckAndReloadGridData(rewardedPush, ParsePushId(pushData));
            }
        }

        public void CheckForRewardedPush(IDictionary<string, string> data) {
            Log.Logger.DebugT(Tag, "CheckForRewardedPush: {0}", data.ToDebugString());

            // Unlike CheckAndReloadGridData, a non-rewarded push here triggers nothing, even if
            // the refresh time has passed.
            if (!IsRewardedPush(data)) {
                return;
            }

            lock (GridLock) {
                CheckAndReloadGridData(true, ParsePushId(data));
            }
        }

        private bool IsRewardedPush(IDictionary<string, string> data) {
            if (data == null) {
                return false;
            }
            if (!data.ContainsKey("reward")) {
                return false;
            }
            bool isRewarded;
            bool.TryParse(data["reward"], out isRewarded);
            return isRewarded;
        }

        private string ParsePushId(IDictionary<string, string> data) {
            if (data == null) {
                return null;
            }
            if (!data.ContainsKey("pnd")) {
                return null;
            }
            var pushIdAsString = data["pnd"];
            return pushIdAsString;
        }

        public bool IsDevelServerEnabled {
            get { return setting_IsDevServerMode.Value; }
            set {
                // Writes to isolated storage only when the value actually changes.
                if (setting_IsDevServerMode.Value == value) {
                    return;
                }
                setting_IsDevServerMode.Value = value;
                Log.Logger.DebugT(Tag, "Using DEV backend? " + value);
            }
        }

        public String ServerBaseUrl {
            get {
                // Dev mode takes precedence over the fallback flag, so the fallback flag has no
                // effect while dev mode is on.
                if (!setting_IsDevServerMode.Value) {
                    return setting_IsFallbackServerActive.Value ? AppData.ServerFallbackUrl : AppData.ServerUrl;
                }
                return AppData.DevelopmentServerUrl;
            }
        }

        # endregion

        # region Grid Management

        private void DeleteGridData() {
            Log.Logger.DebugT(Tag, "DeleteGridData()");
            // Blocking here is acceptable because Init runs this on a thread-pool task. The cache
            // file is removed before the timestamps, so no stored refresh time outlives its grid.
            GridDataCacheHelper.DeleteGridCacheAsync().Wait();
            // Delete local cached data
            setting_LastGridRefreshTime.Clear();
            setting_NextGridRefreshTime.Clear();
            GridJson = null;
            Log.Logger.DebugT(Tag, "Grid data cache cleared");
        }

        private void LoadGridDataInternal() {
            Log.Logger.DebugT(Tag, "LoadGridDataInternal()");
            var loadTask = GridDataCacheHelper.LoadGridCacheAsync();
            loadTask.Wait();
            // A missing or blank cache leaves GridJson null, so Init fires no event.
            if (string.IsNullOrWhiteSpace(loadTask.Result)) {
                Log.Logger.DebugT(Tag, "Missing grid data cache");
                return;
            }
            try {
                GridJson = JObject.Parse(loadTask.Result);
            } catch(Exception e) {
                Log.Logger.ErrorT(Tag, e, "Got corrupt grid data (JSON) from cache");
                return;
            }
            InitAvailableApps(GridJson);
        }

        private bool ApplyNewGridData(string gridData) {
            Log.Logger.DebugT(Tag, "ApplyNewGridData()");

            if (string.IsNullOrWhiteSpace(gridData)) {
                Log.Logger.DebugT(Tag, "Got empty grid data");
                return false;
            }

            try {
                Log.Logger.DebugT(Tag, "Parsing grid data...");
                // GridJson is replaced before the cache is written. Data that fails to parse never
                // overwrites the cached copy, and GridJson then keeps its previous value.
                GridJson = JObject.Parse(gridData);
            } catch(Exception e) {
                Log.Logger.ErrorT(Tag, e, "Got corrupt grid data (JSON)");
                return false;
            }

            GridDataCacheHelper.SaveGridCacheAsync(gridData).Wait();

            var currentDateTime = DateTime.UtcNow;
            // Stored as epoch milliseconds and sent back as "last_update" on the next grid
            // request.
            setting_LastGridRefreshTime.Value = currentDateTime.ToTimeMillis();

            // Check for next grid refresh
            var time = GridJson.Value<long>("nextGridTs");
            var dateTime = time.ToDateTime();
            // A server-suggested refresh time is kept only if it is more than one hour away. For
            // example, at 12:00 UTC a nextGridTs for 12:30 is dropped and the 24-hour rule
            // applies, while one for 13:30 is kept.
            if (dateTime > currentDateTime + TimeSpan.FromHours(1)) {
                setting_NextGridRefreshTime.Value = time;
                Log.Logger.VerboseT(Tag, "NextGridRefreshTime on {0}", dateTime.ToLocalTime());
            } else {
                setting_NextGridRefreshTime.Clear();
                Log.Logger.VerboseT(Tag, "NextGridRefreshTime not valid");
            }
            Log.Logger.DebugT(Tag, "Grid data parsed and saved to cache");

            InitAvailableApps(GridJson);
            // Installed-app reconciliation runs only for freshly downloaded grids, never for the
            // cached grid loaded at Init.
            UpdateInstalledApps();

            if (OnFreshGridDataDownload != null) {
                // Fire event
                OnFreshGridDataDownload(GridJson, currentDateTime);
            }
            return true;
        }

        /// <summary>
        /// Reloading grid depends on grid refresh time and type of push; rewarded push (rewardedPush=true) always reloads
        /// the grid, other pushes (rewardedPush=false) should reload grid only if grid refresh time is reached.
        /// 
        /// This method triggers the grid reload process and finally ends on <see cref="OnFreshGridDataDownload"/>
        /// being fired. Grid refresh process will NOT be initiated if it's already ongoing.
        /// 
        /// Be aware that this method call doesn't guarantee the grid will be reloaded - for example if servers are
        /// unavailable the grid will not be changed and accordingly <see cref="OnFreshGridDataDownload"/> will not be fired.
        /// However the grid reload request will be triggered depending on the param given.
        /// </summary>
        /// <returns>True if grid reload request was triggered; false otherwise.</returns>
        private bool CheckAndReloadGridData(bool rewardedPush, string pushId) {
            Log.Logger.DebugT(Tag, "CheckAndReloadGridData(rewardedPush={0}, pushId={1})", rewardedPush, pushId);
            // IsGridLoading is set before the request is sent and cleared in the response
            // handlers. A push arriving mid-request is therefore dropped rather than queued.
            if (IsGridLoading) {
                Log.Logger.DebugT(Tag, "Grid is already reloading");
                return false;
            }
            var lastGridRefreshTime = setting_LastGridRefreshTime.Value.ToDateTime();
            // With no stored next refresh time, only the elapsed-time rule in IsGridRefreshTime
            // can trigger a reload.
            var nextGridRefreshTime = setting_NextGridRefreshTime.Exists
                ? setting_NextGridRefreshTime.Value.ToDateTime()
                : DateTime.MaxValue; // Default - never switch to next grid

            if (!rewardedPush && !IsGridRefreshTime(lastGridRefreshTime, nextGridRefreshTime)) {
                Log.Logger.DebugT(Tag, "Not reloading grid data created on {0} with next refresh on {1}",
                    lastGridRefreshTime.ToLocalTime(), nextGridRefreshTime.ToLocalTime());
                return false;
            }

            Log.Logger.DebugT(Tag, "Reloading grid data created on {0} with next refresh on {1}",
                lastGridRefreshTime.ToLocalTime(), nextGridRefreshTime.ToLocalTime());
            RequestGrid(rewardedPush, pushId, OnGridResponse);
            return true;
        }

        private bool IsGridRefreshTime(DateTime lastGridTime, DateTime nextGridTime) {
            var currentTime = DateTime.UtcNow;

            // If nextGridTime time is reached we always need a grid reload
            if (nextGridTime.ToUniversalTime() <= currentTime) {
                return true;
            }

            // Check if 24h have passed since last grid refresh
            if (AppData.UsingDevelPlatform) {
                // The dev platform refreshes after one minute instead of 24 hours. For example, a
                // grid fetched at 10:00 is eligible again at 10:01 on dev and at 10:00 the next
                // day otherwise.
                return currentTime >= lastGridTime.ToUniversalTime().AddMinutes(1);
            }
            return currentTime >= lastGridTime.ToUniversalTime().AddHours(24);
        }

        # endregion

        # region Grid Request

        private void RequestGrid(bool rewardedPush, string pushId, Action<RestResponse> callback) {
            // If app ID is empty we consider this an invalid config
            if (String.IsNullOrWhiteSpace(AppData.ApplicationId)) {
                if (AppData.UsingDevelPlatform) {
                    throw new Exception("AppSettings.ApplicationId is empty");
                }
                // No app ID available in release mode - nothing to do
                return;
            }
            // If version is empty we consider something may be wrong
            if (String.IsNullOrWhiteSpace(AppData.ApplicationVersion)) {
                if (AppData.UsingDevelPlatform) {
                    throw new Exception("AppSettings.ApplicationVersion is empty");
                }
                // No app version available in release mode - nothing to do
                return;
            }

            // Create url for request
            var url = new Url("{0}/rest/talkingFriends/v2/{1}/", ServerBaseUrl, AppData.Platform);

            Log.Logger.DebugT(Tag, "RequestGrid(rewardedPush={0}, pushId={1})", rewardedPush, pushId);

            url.SetParameter("appname", AppData.ApplicationId)
                .SetParameter("v", AppData.ApplicationVersion)
                .SetParameter("uid", Device.UID)
                .SetParameter("model", Device.DeviceManufacturer + " " + Device.DeviceModel)
                .SetParameter("os", Device.OSVersion.ToString())
                .SetParameter("w", Device.PhysicalScreenResolution.Width)
                .SetParameter("h", Device.PhysicalScreenResolution.Height)
                .SetParameter("cc", Device.TwoLetterRegion)
                .SetParameter("lc", Device.TwoLetterLanguage)
                .SetParameter("lv", AppData.LibraryVersion)
                .SetParameter("ts", TimeUtils.CurrentTimeMillis)
                .SetParameter("last_update", setting_LastGridRefreshTime.Value)
                .SetParameter("newsTs", NewsManager.LastShownTimestamp)
                .SetParameter("tzo", TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds);

            // Rewarded push
            if (rewardedPush) {
                url.SetParameter("rp", true);
            }

            // Check for push ID
            if (!String.IsNullOrWhiteSpace(pushId)) {
                url.SetParameter("pnd", pushId);
            }

            // In-App Purchase user
            if (UserData.IsIAPUser) {
                url.SetParameter("iapu", true);
            }

            // Kids corner mode
            if (Device.IsInKidsCornerMode) {
                url.SetParameter("cm", true);
            }

            // Age gate passed
            if (UserData.IsPassedAgeGate) {
                url.SetParameter("agp", true);
            }

            // Add wifi parameter
            // NOTE: Always put this param at the end of request parameters. It will be filtered out if
            // existing on this place on client and on server side
            if (Device.FastInternetConnection) {
                url.SetParameter("wifi", true);
            }

            // Set before the call so concurrent CheckAndReloadGridData calls see a request in
            // flight.
            IsGridLoading = true;
            var responseTask = RestCall.PostAsync(url, AppData.UserAgent, null);
            responseTask.ContinueWith((task) => {
                callback(task.Result);
            }).FailOnException();
        }

        private bool IsGridLoading;

        private void OnGridResponse(RestResponse response) {
            Log.Logger.DebugT(Tag, "OnGridResponse(statusCode={0})", response.StatusCode);

            if (response.Exception != null) {
                Log.Logger.ErrorT(Tag, response.Exception, "Grid response failed");
            }

            lock (GridLock) {
                // Cleared before a possible retry. RequestGrid sets it again, so the flag stays
                // true for the whole primary-plus-retry sequence.
                IsGridLoading = false;

                // In dev mode there is no server switching. Any response, failed or not, goes to
                // ApplyNewGridData, which rejects empty or unparseable data.
                if (!setting_IsDevServerMode.Value) {
                    // The ping runs alongside the retry below. If it succeeds, later requests go
                    // back to the primary server.
                    if (setting_IsFallbackServerActive.Value) {
                        // If using fallback server check if primary is alive
                        CheckIfPrimaryServerAlive();
                    }
                    if (response.Exception != null || response.StatusCode == null || response.StatusCode.Value != HttpStatusCode.OK) {
                        // Toggles the server. A failure on the primary moves to the fallback, and
                        // a failure on the fallback moves back to the primary, so the retry always
                        // targets the other server.
                        var onFallback = !setting_IsFallbackServerActive.Value;
                        setting_IsFallbackServerActive.Value = onFallback;

                        Log.Logger.DebugT(Tag, "Retrying grid request on fallback server? {0}", onFallback);
                        // The original arguments are not captured, so the rewarded flag and push
                        // ID are read back from the failed request's URL. "rp" is only present
                        // when true.
                        var rp = response.Url.GetParameterAsBool("rp");
                        var pnd = response.Url.GetParameterAsString("pnd");
                        // The retry uses a different callback, so each reload makes at most one
                        // retry.
                        RequestGrid(rp != null && (bool)rp, pnd, OnGridResponseAlternateServerRetry);
                        return;
                    }
                }
                ApplyNewGridData(response.ResponseData);
            }
        }

        private void OnGridResponseAlternateServerRetry(RestResponse response) {
            Log.Logger.DebugT(Tag, "OnGridResponseRetry(statusCode={0})", response.StatusCode);
            if (response.Exception != null) {
                Log.Logger.ErrorT(Tag, response.Exception, "Grid response failed");
            }

            lock (GridLock) {
                IsGridLoading = false;

                if (!setting_IsDevServerMode.Value) {
                    if (response.Exception != null || response.StatusCode == null || response.StatusCode.Value != HttpStatusCode.OK) {
                        // After both servers fail, the flag ends up on the primary either way: it
                        // is reset here, or it was already false when the retry went to the
                        // primary.
                        if (setting_IsFallbackServerActive.Value) {
                            setting_IsFallbackServerActive.Value = false;
                            Log.Logger.DebugT(Tag, "Grid retry request failed on fallback server, too. Switching back to primary server");
                        } else {
                            Log.Logger.DebugT(Tag, "Grid retry request failed on primary server, too.");
                        }
                        return;
                    }
                }
                ApplyNewGridData(response.ResponseData);
            }
        }

        private void CheckIfPrimaryServerAlive() {
            // Create url for request
            var url = new Url(AppData.ServerUrl + "/rest/talkingFriends/v1/ping");

            Log.Logger.DebugT(Tag, "Pinging primary server on...");

            var responseTask = RestCall.GetStringAsync(url, AppData.UserAgent);
            responseTask.ContinueWith((task) => {
                PingResponseReady(task.Result);
            }).FailOnException();
        }

        private void PingResponseReady(RestResponse response) {
            Log.Logger.DebugT(Tag, "PingResponseReady(statusCode={0})", response.StatusCode);

            // Any failure to reach the primary keeps the fallback active. The response exception
            // is not checked; only a 200 status switches back.
            if (response.StatusCode == null || response.StatusCode.Value != HttpStatusCode.OK) {
                Log.Logger.DebugT(Tag, "Pinging primary server failed");
                return;
            }
            lock (GridLock) {
                setting_IsFallbackServerActive.Value = false;
            }
            Log.Logger.DebugT(Tag, "Ping successful, switching back to primary server");
        }

        # endregion

        # region App Management

        private readonly List<RenrebexApp> AvailableApps = new List<RenrebexApp>();

        private void InitAvailableApps(JObject gridJson) {
            // Cleared first, so a grid without "appGroups" leaves no apps from an earlier grid.
            AvailableApps.Clear();

            var appGroups = gridJson.GetArray("appGroups");
            if (appGroups == null) {
                return;
            }

            foreach (var appGroup in appGroups) {
                var appGroupItems = appGroup.GetArray("appGroupItems");
                if (appGroupItems != null) {
                    foreach (var appGroupItem in appGroupItems) {
                        var appItemJson = appGroupItem as JObject;
                        try {
                            // An item that is not an object, or that lacks a valid "guid" or an
                            // integer "ia", throws here. It is logged and skipped without
                            // affecting the other items.
                            var appItem = new RenrebexApp() {
                                Guid = Guid.Parse((string)appItemJson["guid"]),
                                FriendId = (string)appItemJson["friendId"],
                                IsInstalled = ((int)appItemJson["ia"]) == 1
                            };
                            AvailableApps.Add(appItem);
                        } catch (Exception e) {
                            Log.Logger.ErrorT(Tag, e, "Cannot parse app from grid data: {0}", appItemJson);
                        }
                    }
                }
            }
        }

        private class RenrebexApp {
            public Guid Guid;
            public string FriendId;
            public bool IsInstalled;
        }

        /// <summary>
        /// Check for currently installed apps and update accordingly.
        /// Installed app list is reported back to server if change detected.
        /// </summary>
        private void UpdateInstalledApps() {
            Log.Logger.DebugT(Tag, "Checking installed apps...");

            var packages = InstallationManager.FindPackagesForCurrentPublisher();

            var guids = new List<Guid>();

            foreach (var package in packages) {
                try {
                    // Packages whose product ID is not a GUID are skipped, so they can never match
                    // a grid app.
                    var guid = Guid.Parse(package.Id.ProductId);
                    guids.Add(guid);
                } catch (Exception e) {
                    Log.Logger.ErrorT(Tag, e, "Cannot parse GUID from installed package: {0}", package);
                }
            }

            var isChanged = false;
            // The running app is always reported as installed, even though it is not taken from
            // the grid.
            var installedApps = new HashSet<string> {
                { AppData.ApplicationId } // Application ID is always installed (installed on user's phone)
            };
            foreach (var availableApp in AvailableApps) {
                // A change is counted only where the phone differs from the server's "ia" flag. If
                // every app already matches, nothing is reported.
                if (availableApp.IsInstalled && !guids.Contains(availableApp.Guid)) {
                    isChanged = true;
                    availableApp.IsInstalled = false;
                } else if (!availableApp.IsInstalled && guids.Contains(availableApp.Guid)) {
                    isChanged = true;
                    availableApp.IsInstalled = true;
                }

                if (availableApp.IsInstalled) {
                    installedApps.Add(availableApp.FriendId);
                }
            }

            if (!isChanged) {
                Log.Logger.DebugT(Tag, "Installed apps list matches backend list");
                return;
            }
            // The full installed list is sent, not just the apps that changed.
            ReportInstalledApps(installedApps);

        }

        public bool IsAppInstalled(string appId) {
            // The first app with a matching FriendId decides the result. Unknown IDs, and any ID
            // before a grid is loaded, return false.
            lock (GridLock) {
                foreach (var app in AvailableApps) {
                    if (appId == app.FriendId) {
                        return app.IsInstalled;
                    }
                }
            }
            return false;
        }

        private void ReportInstalledApps(IEnumerable<string> installedAppsFriendIds) {
            // Reports always go to the primary server URL, regardless of the fallback or dev
            // settings.
            var url = new Url("{0}/rest/talkingFriends/v2/report-ia", AppData.ServerUrl);
            url.SetParameter("uid", Device.UID);

            var ia = String.Join(",", installedAppsFriendIds);
            // The signature covers the UID, then the comma-joined friend IDs, then a fixed salt,
            // concatenated in that order with no separators. The server must build the same string
            // for the SHA-1 to match.
            var sig = String.Format("{0}{1}{2}", Device.UID, ia, "SIGNATURE_SALT_PLACEHOLDER");
            url.SetParameter("sig", CryptoUtils.Sha1(sig));

            Log.Logger.DebugT(Tag, "Reporting installed apps '{0}'...", ia);

            // NOTE: Important to leave this string format. iOS version does same as well.
            var data = String.Format("ia={0}", ia);
            var responseTask = RestCall.PostAsync(url, AppData.UserAgent, data);
            responseTask.ContinueWith((task) => {
                ReportIaResponseReady(task.Result);
            }).FailOnException();
        }

        private void ReportIaResponseReady(RestResponse response) {
            if (response.StatusCode != null && response.StatusCode.Value == HttpStatusCode.OK) {
                Log.Logger.DebugT(Tag, "Successfully reported installed apps");
                return;
            }
            Log.Logger.Error(Tag, response.Exception, "Error while reporting installed apps");
        }

        # endregion
    }
}
