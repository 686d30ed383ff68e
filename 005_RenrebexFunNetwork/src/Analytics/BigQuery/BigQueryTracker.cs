/*
 * Filters and queues analytics events for upload. Init loads grid settings (reporting id,
 * pushed-grid flag, active event groups), reloads them whenever fresh grid data arrives, and
 * records a session event on each new session. The AddEvent overloads fill in the current session
 * id and drop events whose group is not active unless forced. Events that pass are built through
 * the factory and posted to the worker. SendEventsToBackend later asks the worker to upload them
 * with the reporting id.
 */
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Analytics.BigQuery.Database;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Utils;
using Renrebex.FunNetwork.Web;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using System;
using System.Collections.Generic;

namespace Renrebex.FunNetwork.Analytics.BigQuery
{
	public class BigQueryTracker
	{
		protected const string Tag = "BigQueryTracker";

		protected const int MinPendingEventsToSend = 10;

		public AppSession AppSession{ get; set; }

		public GridManager GridManager{ get; set; }

		public BigQueryWorker BigQueryWorker{ get; set; }

		public BigQueryEventFactory BigQueryEventFactory{ get; set; }

		protected string ReportingId;
		protected bool PushedGrid;
		protected HashSet<string> ActiveGroupIds;

		/// <summary>
		/// GridManager and AppSession must be set before Init, and Init must run before any event
		/// is added, because ActiveGroupIds is created here.
		/// </summary>
		public virtual void Init ()
		{
			Logger.DebugT (Tag, "Init");

			ActiveGroupIds = new HashSet<string> ();

			if (GridManager.GridJson != null) {
				OnGridLoad (GridManager.GridJson);
			}

			GridManager.OnFreshGridDataDownload += delegate(JObject gridData, DateTime gridTimestamp) {
				OnGridLoad(gridData);
			};

			AppSession.OnNewSession += delegate(TimeSpan previousSessionDuration, TimeSpan pauseDuration, int sessionId) {
				AddSessionEvent((int) previousSessionDuration.TotalMilliseconds);
			};
		}

		protected virtual void OnGridLoad (JObject gridData)
		{
			ReportingId = gridData.Value<string> ("reportingId");
			PushedGrid = gridData.Value<bool> ("rewardedPushRequest");

			// If the grid has no activeEventGroups entry the set stays empty, so afterwards only
			// forced events pass IsGroupActive. A single string value becomes a one-item set
			// through GetArray.
			ActiveGroupIds.Clear ();
			JArray ids = JsonUtils.GetArray (gridData, "activeEventGroups");
			if (ids != null) {
				ActiveGroupIds = new HashSet<string> (ids.Values<string> ());
			}

			if (Logger.DebugEnabled) {
				Logger.DebugT (Tag, "Got reportingId={0}, pushedGrid={1}, activeGroupIds={2}", ReportingId, PushedGrid, StringUtils.CollectionToCommaDelimitedString (ActiveGroupIds));
			}
		}

		public virtual void AddSessionEvent (int previousSessionDurationMs)
		{
			// The previous session's length in milliseconds goes into the elapsed-time slot. The
			// event is forced, so it is kept whatever the active groups are.
			AddEvent ("session", "new-session", AppSession.SessionId, previousSessionDurationMs, null, null, null, null, null, null, true); // timeElapsed -> sessionLength
		}

		public virtual void AddCurrencyEvent (string eventId, string itemId, string currencyId, int amount, int balance)
		{
			if (eventId == "offers-int" && itemId == "debug") {
				return;
			}
			// Currency id, item id, amount and balance map to p1, p2, p3 and p4 of the "gc" group,
			// and the event is forced active.
			AddEvent ("gc", eventId, AppSession.SessionId, null, currencyId, itemId, amount, balance, null, null, true);
		}

		public virtual void AddEvent (string groupId, string eventId, string param1, string param2, long? param3, long? param4, string param5, string customData, bool forceActive = false)
		{
			AddEvent (groupId, eventId, AppSession.SessionId, null, param1, param2, param3, param4, param5, customData, forceActive);
		}

		public virtual void AddEvent (string groupId, string eventId, int sessionId, int? elapsedTime, string param1, string param2, long? param3, long? param4, string param5, string customData,
		                              bool forceActive = false)
		{
			if (!forceActive && !IsGroupActive (groupId)) {
				return;
			}

			BigQueryEvent bqe = CreateEvent (groupId, eventId, sessionId, elapsedTime, param1, param2, param3, param4, param5, customData);
			AddEvent (bqe);
		}

		protected virtual BigQueryEvent CreateEvent (string groupId, string eventId, int sessionId, int? elapsedTime, string param1, string param2, long? param3, long? param4, string param5,
		                                             string customData)
		{
			if (BigQueryEventFactory == null) {
				BigQueryEventFactory = new BigQueryEventFactory ();
			}

			// The rooted flag is always sent as false.
			BigQueryEvent bqe = BigQueryEventFactory.CreateEvent (false, PushedGrid, sessionId, elapsedTime, groupId, eventId, param1, param2, param3, param4, param5, customData);
			return bqe;
		}

		protected virtual void AddEvent (BigQueryEvent bqe)
		{
			BigQueryWorker.PostAddEvent (bqe);
			Logger.DebugT (Tag, "Added event {0}", bqe);
		}

		public virtual bool IsGroupActive (string groupId)
		{
			if (FunNetworkBuildConfig.IsDevel) {
				return true;
			}
			return ActiveGroupIds.Contains (groupId);
		}

		public virtual bool SendEventsToBackend (bool force = false)
		{
			// This check comes before the force test, so a forced send is refused too when no grid
			// data is loaded.
			if (GridManager.GridJson == null) {
				Logger.WarnT (Tag, "Won't send events to backend. No GRID data");
				return false;
			}

			if (!force) {
				int pendingEventCount = BigQueryWorker.PendingEventCount;
				// With 9 queued events and force false nothing is sent; at 10 or more, or when
				// forced, the upload is posted.
				if (pendingEventCount < MinPendingEventsToSend) {
					Logger.DebugT (Tag, "Won't send events to backend. Not enough events: {0}/{1}", pendingEventCount, MinPendingEventsToSend);
					return false;
				}
			}

			BigQueryWorker.PostSendEvents (ReportingId);

			return true;
		}

	}

}
