/*
 * Wraps the Facebook client library to give the app login, logout, current-user data and
 * friend-list downloads, reporting every outcome through events rather than return values. Init
 * checks the stored session on the UI thread and loads the user's profile if a token is found.
 * LogIn starts an app-switch login whose answer comes back as an app activation:
 * HandleAuthenticationAsync either passes the returned URI to ParseUriAssociation and
 * FinishLogInAsync or cancels the login. HandleAppResume arms a three-second timer so that a
 * resume without a callback cancels the pending login. The token, user data and in-progress flag
 * are shared with thread-pool work and are guarded by one lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Renrebex.FunNetwork.Utils;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Windows.UI.Xaml;
using Facebook;
using Facebook.Client;
using Windows.ApplicationModel.Activation;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Windows.System;

namespace Renrebex.FunNetwork.Social
{
    public class FacebookProvider : SocialProvider
    {
        /// <summary>
        /// Tag passed to every Logger call in this class.
        /// </summary>
        private const string Tag = "FacebookProvider";

        // MUST be thread-safe
        // Initialisation (only thread-safety worry) - NO
        // LogIn, CancelLogInInProgress                      - NO
        // LogOut (only thread-safety worry)                 - NO
        // ParseUriAssociation                               - NO
        // access token + user data                          - YES
        // OnFriendsFetch -> accessed with the access token  - YES
        private readonly object Lock = new object();

        // Lock-protected
        private string AccessToken;
        /// <summary>
        /// Together with AccessToken decides IsLoggedIn; null until Init or a finished login loads
        /// it, and set back to null by LogOut.
        /// </summary>
        private GraphUser UserData;

        // Lock-protected too, but special behavior and could be changed from a different thread.
        // This one has to be thread-safe, since it's accessed 
        // from CancelLogInInProgress (mobile and app OnResume) and the main logging in procedure
        private bool LogInInProgress;

        /// <summary>
        /// Raised without a null check, so a handler must be attached before Init runs.
        /// </summary>
        public event Action OnInitComplete;
        public event Action OnLogInSuccess;
        public event Action<string> OnLogInFailure;
        /// <summary>
        /// Invoked without null checks from the thread pool, so handlers must be attached before
        /// StartFetchingFriends and must marshal to the UI themselves.
        /// </summary>
        public event Action<JArray> OnFriendsFetchSuccess;
        public event Action<string> OnFriendsFetchFailure;

        /// <summary>
        /// Created lazily by the first HandleAppResume; until then it is null, which is why every
        /// other use checks it first.
        /// </summary>
        private DispatcherTimer LogInCancelTimer;

        /// <summary>
        /// Being async void, callers cannot await it; OnInitComplete is the only completion signal.
        /// </summary>
        public async void Init()
        {
            ThreadingExtensions.EnsureUiThread();

            try
            {
                FacebookClient.DefaultVersion = "v2.4";

                try
                {
                    await Session.CheckAndExtendTokenIfNeeded();
                }
                catch (Exception e)
                {
                    Logger.ErrorT(Tag, e, "CheckAndExtendTokenIfNeeded() failed");
                    // A return inside the outer try still runs the finally, so OnInitComplete
                    // fires on this path too.
                    return;
                }

                string token;
                try
                {
                    // This could fail, but of a special kind - (in a SecurityException)
                    // ... there is no user logged in.
                    token = Session.ActiveSession.CurrentAccessTokenData.AccessToken;
                }
                catch (Exception e)
                {
                    Logger.ErrorT(Tag, "Cannot load access token: " + e);
                    return;
                }

                // An empty token means no stored login, so the provider stays logged out.
                if (string.IsNullOrEmpty(token))
                {
                    return;
                }

                Logger.DebugT(Tag, "Token found! Expiration date: {0}",

                              Session.ActiveSession.CurrentAccessTokenData.Expires);

                // LoadUserDataInternal yields null on failure, so UserData can be stored as null
                // and IsLoggedIn stays false even with a token.
                var userData = await LoadUserDataInternal(token);

                // Both fields are written under one lock so a locked reader never sees a token
                // without its matching user data.
                lock (Lock)
                {
                    AccessToken = token;
                    UserData = userData;
                }
            }
            finally
            {
                OnInitComplete();
            }
        }

        /// <summary>
        /// Only marks a login as pending and hands off to the external app; the result arrives
        /// later through HandleAuthenticationAsync.
        /// </summary>
        public void LogIn(params string[] permissions)
        {
            ThreadingExtensions.EnsureUiThread();

            lock (Lock)
            {
                // Check and set happen under one lock, so a second call while a login is pending
                // does nothing; the flag is cleared only by FinishLogInAsync or
                // HandleLogInFailure.
                if (LogInInProgress)
                {
                    Logger.DebugT(Tag, "FB login already in progress");
                    return;
                }

                LogInInProgress = true;
            }

            // Any non-empty argument replaces the defaults entirely: LogIn("email") requests only
            // "email", without public_profile or user_friends.
            var permissionList = "public_profile,user_friends";
            if (permissions != null && permissions.Length > 0)
            {
                permissionList = string.Join(",", permissions);
            }

            Session.ActiveSession.LoginWithBehavior(permissionList, FacebookLoginBehavior.LoginBehaviorApplicationOnly);
        }

        public void LogOut()
        {
            ThreadingExtensions.EnsureUiThread();

            lock (Lock)
            {
                // The library logout and the clearing of both fields happen together, so
                // IsLoggedIn turns false in one step; LogInInProgress is left as it is.
                Session.ActiveSession.Logout();

                AccessToken = null;
                UserData = null;
            }
        }

        /// <summary>
        /// Returns at once; the result arrives later through OnFriendsFetchSuccess or
        /// OnFriendsFetchFailure, raised off the UI thread.
        /// </summary>
        public void StartFetchingFriends()
        {
            Task
                .Run(() => DownloadFriendsAsync())
                .FailOnException();
        }

        private async Task DownloadFriendsAsync()
        {
            ThreadingExtensions.EnsureNotUiThread();

            string token;

            // The token is copied under the lock and used outside it, so the network request never
            // holds the lock and a later LogOut does not stop a request already started.
            lock (Lock)
            {
                token = AccessToken;
            }

            if (string.IsNullOrEmpty(token))
            {
                OnFriendsFetchFailure("No access token (logged-out)");
                return;
            }

            var fields = new Dictionary<string, object>();
            fields.Add("fields", "first_name,middle_name,last_name,id,installed");
            // Only one request is made, so at most the first 1000 friends are returned; no further
            // pages are fetched.
            fields.Add("limit", "1000");

            var client = new FacebookClient(token);

            dynamic friendsRaw;
            try
            {
                // ConfigureAwait(false) keeps the rest of the method on the thread pool, which is
                // where the events below are raised.
                friendsRaw = await client.GetTaskAsync("me/friends", fields).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.ErrorT(Tag, e, "Cannot download friends");
                OnFriendsFetchFailure("Cannot download friends: " + e.Message);
                return;
            }

            // The dynamic result is turned back into JSON text so it can be reparsed with
            // Json.NET.
            string friendsDataS = friendsRaw == null ? null : friendsRaw.ToString();

            if (string.IsNullOrWhiteSpace(friendsDataS))
            {
                // An empty response counts as success with a null list, so success handlers must
                // accept null.
                OnFriendsFetchSuccess(null);
                return;
            }

            JObject friendsJ;
            try
            {
                friendsJ = JObject.Parse(friendsDataS);
            }
            catch (Exception e)
            {
                Logger.ErrorT(Tag, e, "Got corrupt FB friends data");
                OnFriendsFetchFailure("Got corrupt FB friends data: " + e.Message);
                return;
            }

            // ParseFriendsData also returns null when "data" is missing, which is likewise
            // reported as success.
            var friends = ParseFriendsData(friendsJ);

            OnFriendsFetchSuccess(friends);
        }

        /// <summary>
        /// Returns the current user as a JSON string, or null when not logged in; names that are
        /// empty are left out rather than written as null.
        /// </summary>
        public string GetUserData()
        {
            lock (Lock)
            {
                // IsLoggedIn takes Lock again; C# locks are re-entrant on the same thread, so this
                // nested lock does not block.
                if (!IsLoggedIn)
                {
                    Logger.ErrorT(Tag, "Not logged in");
                    return null;
                }

                var userData = new JObject();

                // Always true for the current user, giving it the same shape as the entries
                // ParseFriendsData keeps, which are only installed friends.
                userData.Add("installed", true);
                userData.Add("id", UserData.Id);
                userData.Add("img_url", String.Format("https://graph.facebook.com/{0}/picture?type={1}&width={2}&height={2}",
                                                      UserData.Id, "square",
                                                      "128"));

                if (!string.IsNullOrEmpty(UserData.FirstName))
                {
                    userData.Add("first_name", UserData.FirstName);
                }

                if (!string.IsNullOrEmpty(UserData.LastName))
                {
                    userData.Add("last_name", UserData.LastName);
                }

                if (!string.IsNullOrEmpty(UserData.MiddleName))
                {
                    userData.Add("middle_name", UserData.MiddleName);
                }

                return userData.ToString();
            }
        }

        /// <summary>
        /// Runs the request on the thread pool and resolves to null instead of throwing on network
        /// or parse errors, so every caller checks for null.
        /// </summary>
        private Task<GraphUser> LoadUserDataInternal(string token)
        {
            return
                Task
                    .Run(async () =>
                                 {
                                     var fields = new Dictionary<string, object>();
                                     fields.Add("fields", "id,first_name,middle_name,last_name,name,picture");

                                     var client = new FacebookClient(token);

                                     dynamic resultRaw;
                                     try
                                     {
                                         resultRaw = await client.GetTaskAsync("me", fields).ConfigureAwait(false);
                                     }
                                     catch (Exception e)
                                     {
                                         Logger.ErrorT(Tag, e, "Cannot download user data");
                                         return null;
                                     }

                                     GraphUser result;
                                     try
                                     {
                                         result = new GraphUser(resultRaw);
                                     }
                                     catch (Exception e)
                                     {
                                         Logger.ErrorT(Tag, e, "Cannot parse downloaded user data");
                                         return null;
                                     }

                                     Logger.DebugT(Tag,
                                                   "[GraphUser: FirstName={0}, MiddleName={1}, LastName={2}, UserName={3}, Id={4}, ProfilePicture={5}]",
                                                   result.FirstName, result.MiddleName, result.LastName,
                                                   result.UserName, result.Id, result.ProfilePictureUrl);

                                     return result;
                                 })
                    .FailOnException();
        }

        /// <summary>
        /// Keeps only friends whose "installed" is true; a missing or null value counts as false,
        /// so such friends are dropped.
        /// </summary>
        private JArray ParseFriendsData(JObject friendsJ)
        {
            var friendsListIn = friendsJ.GetArray("data");
            if (friendsListIn == null)
            {
                Logger.ErrorT(Tag, "No friends data in JSON");
                return null;
            }

            var friendsListOut = new JArray();

            foreach (JObject friend in friendsListIn)
            {
                var isInstalled = friend.Value<bool?>("installed") ?? false;

                if (isInstalled)
                {
                    // Adds img_url to the input object itself, using the same square 128-pixel
                    // format as GetUserData.
                    friend.Add("img_url",
                               String.Format("https://graph.facebook.com/{0}/picture?type={1}&width={2}&height={2}",
                                             friend["id"], "square",
                                             "128"));

                    friendsListOut.Add(friend);
                }
            }

            return friendsListOut;
        }

        /// <summary>
        /// True only when both a non-empty token and non-null user data are stored.
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                var result = false;

                lock (Lock)
                {
                    result = UserData != null && !string.IsNullOrEmpty(AccessToken);
                }

                return result;
            }
        }

        /// <summary>
        /// The task yields true only for a URI the library recognises as a Facebook login response.
        /// </summary>
        public Task<bool> CheckUriAssociation(Uri uri)
        {
            return AppAuthenticationHelper.IsFacebookLoginResponse(uri);
        }

        /// <summary>
        /// Every exit either raises a login failure or starts FinishLogInAsync; whether a login is
        /// still pending is checked only at the end of FinishLogInAsync.
        /// </summary>
        public void ParseUriAssociation(string uriS)
        {
            Logger.DebugT(Tag, "Parsing Uri association");

            ThreadingExtensions.EnsureUiThread();

            // Network availability is checked before the URI is touched, so an offline device
            // fails at once.
            if (!DeviceManager.Current.IsNetworkAvaliable)
            {
                HandleLogInFailure("No network connection");
                return;
            }

            // Can be null.
            string token;

            try
            {
                var accessTokenData = new AccessTokenData();
                // The parsed data is installed as the active session's token data, the same place
                // Init reads the token from.
                AppAuthenticationHelper.ParseQueryString(accessTokenData, uriS);
                accessTokenData.AppId = Session.AppId;
                Session.ActiveSession.CurrentAccessTokenData = accessTokenData;

                token = accessTokenData.AccessToken;
            }
            catch (Exception e)
            {
                HandleLogInFailure("Unable to get access token data from FB URI: " + e);
                return;
            }

            if (string.IsNullOrEmpty(token))
            {
                HandleLogInFailure("No access token (logged-out)");
                return;
            }

            // Not awaited: this method returns before user data is loaded, and the outcome comes
            // only through the login events.
            FinishLogInAsync(token);
        }

        /// <summary>
        /// Stopping the cancel timer first keeps the resume timeout from cancelling a login whose
        /// response is now being processed.
        /// </summary>
        public async Task HandleAuthenticationAsync(IActivatedEventArgs args)
        {
            if (LogInCancelTimer != null)
            {
                LogInCancelTimer.Stop();
            }

            var protocolArgs = args as ProtocolActivatedEventArgs;
            if (protocolArgs == null)
            {
                CancelLogInInProgress();
                return;
            }

            // After ConfigureAwait(false) the code may be off the UI thread, so the next calls go
            // through CallOnUI because both require the UI thread.
            var isLogInResponse = await CheckUriAssociation(protocolArgs.Uri).ConfigureAwait(false);
            if (!isLogInResponse)
            {
                ThreadingExtensions.CallOnUI(() => CancelLogInInProgress());
                return;
            }

            // The URI is unescaped before its query string is parsed for token fields.
            ThreadingExtensions.CallOnUI(() => ParseUriAssociation(Uri.UnescapeDataString(protocolArgs.Uri.ToString())));
        }

        /// <summary>
        /// Stop then Start resets the countdown. If a callback arrives after three seconds, the
        /// login is already cancelled and FinishLogInAsync later discards the loaded data.
        /// </summary>
        public void HandleAppResume()
        {
            if (LogInCancelTimer == null)
            {
                LogInCancelTimer = new DispatcherTimer();
                LogInCancelTimer.Tick += (s, e) => CancelLogInInProgress();
            }

            LogInCancelTimer.Stop();

            // Cancel in 3s if no callback is received in the meantime
            LogInCancelTimer.Interval = TimeSpan.FromSeconds(3);
            LogInCancelTimer.Start();
        }

        /// <summary>
        /// LogInInProgress is checked again after the slow user-data load; if a cancel cleared it
        /// in the meantime, the result is dropped and no event is raised.
        /// </summary>
        private async Task FinishLogInAsync(string token)
        {
            var userData = await LoadUserDataInternal(token);

            if (userData == null)
            {
                HandleLogInFailure("Got empty user data");
                return;
            }

            var didFinish = false;

            // Separate IFs, so we don't hold monitor too long.
            lock (Lock)
            {
                if (LogInInProgress)
                {
                    AccessToken = token;
                    UserData = userData;
                    LogInInProgress = false;
                    didFinish = true;
                }
            }

            // The success event is raised outside the lock, so a handler's work does not hold it.
            if (didFinish && OnLogInSuccess != null)
            {
                OnLogInSuccess();
            }
        }

        /// <summary>
        /// When no login is pending, this only stops the timer and raises nothing; stopping also
        /// ends the timer's repeating ticks.
        /// </summary>
        public void CancelLogInInProgress()
        {
            if (LogInCancelTimer != null)
            {
                LogInCancelTimer.Stop();
            }

            var mustCancel = false;

            lock (Lock)
            {
                mustCancel = LogInInProgress;
            }

            if (mustCancel)
            {
                HandleLogInFailure("Log-in canceled");
            }
        }

        /// <summary>
        /// Clears the pending flag, logs the message and passes the same text to OnLogInFailure if
        /// any handler is attached.
        /// </summary>
        private void HandleLogInFailure(string errMsg)
        {
            lock (Lock)
            {
                LogInInProgress = false;
            }

            Logger.ErrorT(Tag, errMsg);

            if (OnLogInFailure != null)
            {
                OnLogInFailure(errMsg);
            }
        }

    }
}
