/*
 * Keeps a grid HTML URL paired with a locally cached grid button image and announces each change
 * of that pair through OnGridHtmlReady. Init needs AppData and GridManager set first; it hooks
 * GridManager's cached-load event to reuse the stored image and its fresh-download event to
 * download a new one. Cache work and pair changes share one instance lock. A missing button URL, a
 * failed download or a failed save clears both the cache and the pair. Of Opened, Clicked and
 * Closed, only Clicked acts, by launching the given URI.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Windows.System;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Utils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrebex.FunNetwork.Web
{
	public class GridHtmlManager
	{
		private const string Tag = "GridHtmlProvider";

		/// <summary>
		/// Serializes cache reads, saves and deletes with the ChangeData call that publishes their
		/// result; Monitor locks are reentrant, so DeleteCache can run while this lock is held.
		/// </summary>
		private readonly object Lock = new object ();

		public event Action<string, string> OnGridHtmlReady;

		public string GridHtmlUrl { get; private set; }

		public string GridButtonUri { get; private set; }

		public AppData AppData { get; set; }

		public GridManager GridManager { get; set; }

		public void Init()
		{
			Logger.DebugT (Tag, "Init()");

			// After an app update the stored image is dropped and listeners get a null pair.
			if (AppData.IsUpdateState) {
				DeleteCache ();
			}

			// Cached loads try the stored image first; fresh downloads always fetch it again.
			GridManager.OnGridDataLoad += (d, t) => InitGridViewData (d, true);
			GridManager.OnFreshGridDataDownload += (d, t) => InitGridViewData (d, false);
		}

		private void DeleteCache ()
		{
			lock(Lock) {
				GridButtonCacheHelper.DeleteGridButtonAsync ().Wait ();
				ChangeData (null, null);
			}

			Logger.DebugT (Tag, "Grid HTML cache deleted");
		}

		private void InitGridViewData (JObject gridJObject, bool fromCache)
		{
			Logger.DebugT (Tag, "InitGridViewData(fromCache={0})", fromCache);

			string htmlUrl = (string)gridJObject ["gridHtmlUrl"];
			// Without an HTML URL the current pair and cache stay untouched.
			if (String.IsNullOrWhiteSpace (htmlUrl)) {
				Logger.DebugT (Tag, "There is no grid html url. No need to extract grid button.");
				return;
			}

			if (fromCache) {
				Logger.DebugT (Tag, "Loading grid button image from cache...");
				lock(Lock) {
					Task<string> cachedUriTask = GridButtonCacheHelper.GetGridButtonUriAsync ();
					cachedUriTask.Wait ();

					// A null cached URI falls through to the web download below.
					if (cachedUriTask.Result != null) {
						Logger.DebugT (Tag, "Grid button found in cache: {0}", cachedUriTask.Result);
						ChangeData (htmlUrl, cachedUriTask.Result);
						return;
					}
				}
			}

			Logger.DebugT (Tag, "Downloading grid button image from web...");

			// Dug out grid button
			string gridButtonUrl = null;
			JArray appGroups = gridJObject.GetArray ("appGroups");
			if (appGroups != null) {
				bool done = false;
				// Takes the first item, in group order, whose friendId equals
				// AppData.ApplicationId.
				foreach (JToken groupToken in appGroups) {
					JArray appGroupItems = groupToken.GetArray ("appGroupItems");
					if (appGroupItems != null) {
						foreach (JToken itemToken in appGroupItems) {
							JObject appGroupItem = (JObject)itemToken;
							string id = (string)appGroupItem ["friendId"];
							if (id == AppData.ApplicationId) {
								gridButtonUrl = (string)appGroupItem ["gridButtonUrl"];
								done = true;
								break;
							}
						}
						if (done) {
							break;
						}
					}
				}

				// The fallback uses only the first group's first item; an empty first group leaves
				// the URL null even if later groups have items.
				if (gridButtonUrl == null && appGroups.Count > 0) {
					JArray appGroupItems = appGroups [0].GetArray ("appGroupItems");
					if (appGroupItems != null && appGroupItems.Count > 0) {
						JObject appGroupItem = (JObject)appGroupItems [0];
						gridButtonUrl = (string)appGroupItem ["gridButtonUrl"];
					}
				}
			}

			if (gridButtonUrl == null) {
				Logger.DebugT (Tag, "Grid button URL not found");
				DeleteCache ();
				return;
			}
			// For example, .../btn60.png becomes .../btn120.png; other URLs pass unchanged.
			gridButtonUrl = gridButtonUrl.Replace ("60.png", "120.png");
			Logger.DebugT (Tag, "Found grid button url: {0}", gridButtonUrl);
			Task<RestResponse> downloadTask = RestCall.GetStreamAsync (new Url (gridButtonUrl), AppData.UserAgent);
			// OnGridButtonDownloaded receives the result as the download task's continuation.
			downloadTask.ContinueWith ((task) => OnGridButtonDownloaded(htmlUrl, task.Result)).FailOnException();
		}

		private void OnGridButtonDownloaded (string htmlUrl, RestResponse response)
		{
			// A null or non-OK status clears both the cache and the published pair.
			if (response.StatusCode == null || response.StatusCode != HttpStatusCode.OK) {
				Logger.ErrorT (Tag, response.Exception, "Error while loading grid button");
				DeleteCache ();
				return;
			}

			lock(Lock) {
				Task<string> saveTask = GridButtonCacheHelper.SaveGridButtonAsync (response.ResponseStream);
				saveTask.Wait ();

				// A null saved path is treated like a failed download.
				if (saveTask.Result == null) {
					Logger.ErrorT (Tag, "Error while reading grid button from download stream");
					DeleteCache ();
					return;
				}
				ChangeData (htmlUrl, saveTask.Result);
			}

			Logger.DebugT (Tag, "Grid button downloaded and cached to: {0}", GridButtonUri);
		}

		private void ChangeData (string htmlUrl, string buttonUri)
		{
			// Only real changes are announced; for example, DeleteCache with the pair already null
			// raises nothing.
			if (GridHtmlUrl == htmlUrl && GridButtonUri == buttonUri) {
				return;
			}

			GridHtmlUrl = htmlUrl;
			GridButtonUri = buttonUri;

			if (OnGridHtmlReady != null) {
				OnGridHtmlReady (htmlUrl, buttonUri);
			}
		}

		public void Opened (Uri uri)
		{
			Logger.DebugT (Tag, "Grid html opened.");
		}

		public void Clicked (Uri uri)
		{
			Logger.DebugT (Tag, "Grid html clicked");

			if (uri != null) {
				if (uri.ToString ().Contains ("://o7url")) {
					string u = uri.ToString ().Replace ("://o7url", "://");
					uri = new Uri (u);
				}

				Logger.DebugT (Tag, "Clicked url:{0}", uri.ToString ());
				// The launch is not awaited.
				Launcher.LaunchUriAsync (uri);
			}
		}

		public void Closed ()
		{
			Logger.DebugT (Tag, "Grid html closed");
		}
	}
}
