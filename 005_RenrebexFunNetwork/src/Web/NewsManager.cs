/*
 * Carries one full-screen news item from grid JSON through validation, HTML preloading, display
 * and closing, raising OnNewsPending and OnNewsReady as its state changes. Init needs AppData and
 * GridManager set and hooks GridManager's cached and fresh grid events. An accepted news turns
 * pending, then ready once its HTML downloads. Opened persists a shown flag that drops news on
 * later cached grids until a fresh grid arrives. Closed posts close, wait and load durations to
 * the news's close URL. The lock and persisted settings are static, so all instances share them.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Windows.System;
using Renrebex.FunNetwork.Data;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;
using Renrebex.WinUtils.Storage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrebex.FunNetwork.Web
{
	public class NewsManager
	{
		private const string Tag = "NewsProvider";

		/// <summary>
		/// Static, so every instance shares it with the static persisted settings below; it is
		/// reentrant, so Clear and the response callback may run while it is held.
		/// </summary>
		private static readonly object Lock = new object ();

		/// <summary>
		/// A news is rejected once its grid is six days old or older.
		/// </summary>
		private static readonly TimeSpan ExpirationTime = TimeSpan.FromDays (6);

		/// <summary>
		/// Kept in isolated storage across restarts: whether the current news was opened, and that
		/// news's Timestamp.
		/// </summary>
		private static readonly IsolatedStorageProperty<bool> settings_news_shown = new IsolatedStorageProperty<bool> ("newsShown", false);
		private static readonly IsolatedStorageProperty<long> settings_news_lastshownTs = new IsolatedStorageProperty<long> ("newslastShownTs", 0);

		/// <summary>
		/// Millisecond marks that CloseNewsView turns into the close, wait and load durations it
		/// reports.
		/// </summary>
		private long timestamp_newsShown;
		private long timestamp_startedPreloading;
		private long timestamp_finishedPreloading;

		public event Action<News, string> OnNewsReady;
		public event Action<News> OnNewsPending;

		public bool IsNewsReady { get; private set; }

		public bool IsNewsPending { get; private set; }

		public News NewsData { get; private set; }

		public string NewsContent { get; private set; }

		public AppData AppData { get; set; }

		public GridManager GridManager { get; set; }

		internal static long LastShownTimestamp {
			get {
				lock (Lock) {
					return settings_news_lastshownTs.Value;
				}
			}
		}

		public void Init ()
		{
			Logger.DebugT (Tag, "Init()");

			if (AppData.IsUpdateState) {
				// After an app update the persisted shown state is wiped too, not only the
				// in-memory news.
				Clear (true);
			}

			GridManager.OnGridDataLoad += (j, t) => InitNewsData (j, t, false);
			GridManager.OnFreshGridDataDownload += (j, t) => InitNewsData (j, t, true);
		}

		private void Clear (bool force)
		{
			lock(Lock) {
				IsNewsReady = false;
				IsNewsPending = false;

				NewsData = null;
				NewsContent = null;

				timestamp_newsShown = 0;
				timestamp_startedPreloading = 0;
				timestamp_finishedPreloading = 0;

				if (force) {
					settings_news_shown.Clear ();
					settings_news_lastshownTs.Clear ();
				}

				// Listeners receive nulls, which tell them the news is gone.
				DispatchNewsPendingEvent (null);
				DispatchNewsReadyEvent (null, null);
			}
		}

		private void InitNewsData(JObject gridJObject, DateTime gridTime, bool freshGrid) {
			Logger.DebugT (Tag, "InitNewsData(gridTime={0}, freshGrid={1})", gridTime, freshGrid);

			// An opened news is dropped on cached grids; a fresh grid or the development platform
			// resets the flag so the news may show again.
			if (settings_news_shown.Value) {
				if (!freshGrid && !AppData.UsingDevelPlatform) {
					Logger.DebugT (Tag, "This news has already been shown");
					Clear (false);
					return;
				} else {
					settings_news_shown.Clear ();
				}
			}

			JToken newsToken = gridJObject ["news"];
			if (newsToken == null) {
				Logger.DebugT (Tag, "No news data in grid");
				Clear (false);
				return;
			}

			News newsData = JsonConvert.DeserializeObject<News>(newsToken.ToString());
			if (newsData == null) {
				Logger.DebugT (Tag, "Error parsing news data from grid");
				Clear (false);
				return;
			}

			if (!IsNewsValid (newsData, gridTime)) {
				Logger.DebugT (Tag, "News not valid");
				Clear (false);
				return;
			}

			// Listeners first see the news with null content, then as pending; IsNewsReady turns
			// true only after its HTML arrives.
			lock (Lock) {
				// News is valid
				IsNewsReady = false;
				IsNewsPending = true;

				NewsData = newsData;
				NewsContent = null;

				timestamp_startedPreloading = TimeUtils.CurrentTimeMillis;

				DispatchNewsReadyEvent (newsData, null);

				// Notify
				DispatchNewsPendingEvent (newsData);
			}

			// Load news content
			Task<RestResponse> t = RestCall.GetStreamAsync (new Url (newsData.FullScreenNewsHtmlUrl), AppData.UserAgent);
			t.ContinueWith((task) => {
				lock (Lock) {
					// Content is kept only for the news it was downloaded for.
					if (NewsData != newsData) {
						return;
					}
					NewsRestResponseCallback(task.Result);
				}
			}).FailOnException();
		}

		private bool IsNewsValid(News newsData, DateTime gridTimestamp) {
			// The development platform skips every check.
			if (AppData.UsingDevelPlatform) {
				return true;
			}
			//
			// CHECK 1
			// Check for timestamp expiration
			//
			if (DateTime.UtcNow - gridTimestamp >= ExpirationTime) {
				Logger.DebugT (Tag, "This news is expired; expirationTime={0}, gridTimestamp={1}", ExpirationTime, gridTimestamp);
				return false;
			}
			//
			//	CHECK 2
			//	check if news asks for non-installed apps
			//
			if (this.GridManager.IsAppInstalled (newsData.AdvertisedAppIdForClient)) {
				Logger.DebugT (Tag, "The app that this news advertises is already installed");
				return false;
			}

			//
			//	CHECK 3
			//	check connectivity requirements
			//
			IDeviceManager dm = DeviceManager.Current;
			if (dm.IsNetworkAvaliable == false) {
				Logger.DebugT (Tag, "Cannot display this news because it does not meet the connectivity requirements");
				return false;
			}

			return true;
		}

		private void NewsRestResponseCallback (RestResponse response)
		{
			Logger.DebugT (Tag, "NewsRestResponseCallback(statusCode={0})", response.StatusCode);

			string newsContent = null;
			// A failed request or an unreadable stream leaves the content null; a readable stream
			// is read whole and disposed here.
			if (response.Exception != null) {
				Logger.ErrorT (Tag, response.Exception, "News download response failed");
			} else if (response.ResponseStream != null && response.ResponseStream.CanRead) {
				using (var resStream = response.ResponseStream) {
					using (var resReader = new StreamReader (resStream)) {
						newsContent = resReader.ReadToEnd ();
					}
				}
			}

			lock (Lock) {
				// Whitespace-only HTML counts as invalid; pending ends either way, but IsNewsReady
				// and NewsContent change only on valid content.
				bool isNewsContentValid = !String.IsNullOrWhiteSpace (newsContent);

				IsNewsPending = false;
				if (isNewsContentValid) {
					IsNewsReady = true;
					NewsContent = newsContent;
				}

				timestamp_finishedPreloading = TimeUtils.CurrentTimeMillis;

				Logger.DebugT (Tag, "News download valid? {0}", isNewsContentValid);

				DispatchNewsPendingEvent (null);
				DispatchNewsReadyEvent (NewsData, newsContent);
			}
		}

		private void CloseNewsView () {
			string closeUrl;

			lock(Lock) {
				IsNewsReady = false;
				NewsContent = null;

				DispatchNewsReadyEvent (NewsData, null);

				closeUrl = NewsData.CloseUrl;
				// A null CloseUrl ends the method without sending a report.
				if (closeUrl == null) {
					return;
				}

				// For example, started=1000, finished=1500, shown=4000 and now=10000 give
				// dtClose=6000, dtWait=2500 and dtLoad=500, appended after '?', or after '&' when
				// the URL already has a query.
				char prefix = closeUrl.Contains ("?") ? '&' : '?';
				closeUrl = closeUrl + prefix + String.Format ("dtClose={0}&dtWait={1}&dtLoad={2}",
					TimeUtils.CurrentTimeMillis - timestamp_newsShown,
					timestamp_newsShown - timestamp_finishedPreloading,
					timestamp_finishedPreloading - timestamp_startedPreloading);
			}

			Logger.DebugT (Tag, "News closed, notifying...");

			Task<RestResponse> t = RestCall.GetStringAsync (new Url (closeUrl), AppData.UserAgent);
			t.ContinueWith ((task) => OnCloseNotificationResponse(task.Result)).FailOnException();
		}

		private void OnCloseNotificationResponse (RestResponse response)
		{
			// Check HTTP status code
			if (response.StatusCode != null && response.StatusCode == HttpStatusCode.OK) {
				Logger.DebugT (Tag, "News close notification successfully sent");
				return;
			}

			Logger.ErrorT (Tag, response.Exception, "News close notification request failed");
		}

		private void DispatchNewsPendingEvent(News news)
		{
			if (OnNewsPending != null) {
				OnNewsPending (news);
			}
		}

		private void DispatchNewsReadyEvent(News news, string newsContent)
		{
			// If news content is null this event means something bad happened with news
			// news was removed from grid or news pending was aborted
			if (OnNewsReady != null) {
				// Every caller invokes this inside Lock, so handlers run synchronously on the
				// caller's thread while the lock is held.
				OnNewsReady (news, NewsContent);
			}
		}

		public void Opened (Uri uri)
		{
			Logger.DebugT (Tag, "News HTML browser opened");

			lock (Lock) {
				// Marks the news as shown, so a later cached grid drops it; this relies on
				// NewsData being set.
				settings_news_shown.Value = true;
				settings_news_lastshownTs.Value = NewsData.Timestamp;

				timestamp_newsShown = TimeUtils.CurrentTimeMillis;
			}
		}

		public void Clicked (Uri uri)
		{
			Logger.DebugT (Tag, "News HTML browser was clicked inside");

			if (uri == null) {
				return;
			}

			if (uri.ToString ().Contains ("://o7url")) {
				string u = uri.ToString ().Replace ("://o7url", "://");
				uri = new Uri (u);
			}

			Launcher.LaunchUriAsync(uri);
		}

		public void Closed ()
		{
			Logger.DebugT (Tag, "News HTML close button clicked");
			// Clears the ready state and sends the close report.
			CloseNewsView ();
		}
	}
}
