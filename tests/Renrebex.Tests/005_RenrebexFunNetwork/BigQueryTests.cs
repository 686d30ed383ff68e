/*
 * Drives the BigQuery tracking chain against the test store: a cached grid is loaded, then worker,
 * tracker and session are initialised, events pass through the factory into the SQLite event
 * database, and uploads go to the local server. The grid's activeEventGroups decides which groups
 * are kept. PendingEventCount is polled rather than read once. The StorageManager collection keeps
 * these tests from running alongside other classes that replace StorageManager.Current.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Analytics.BigQuery;
using Renrebex.FunNetwork.Analytics.BigQuery.Database;
using Renrebex.FunNetwork.Data;
using Xunit;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// Tracker, event factory, worker and SQLite store wired as WinRTEventTracker wires them, with
    /// the grid from cache.
    /// </summary>
    [Collection("StorageManager")]
    public class BigQueryTests : FunNetworkTestBase
    {
        /// <summary>
        /// The factory's short overload reads the connection type from NetworkInformation (WinRT);
        /// this one passes "no network" and a fixed time to the full overload instead.
        /// </summary>
        private sealed class NoNetworkEventFactory : BigQueryEventFactory
        {
            /// <summary>
            /// Passes 0 and two fixed times, which reappear in the stored JSON as wifi, rts and
            /// rtzo, so whole events can be compared as strings.
            /// </summary>
            public override BigQueryEvent CreateEvent(bool rooted, bool pushedGrid, int sessionId, int? elapsedTime, string groupId, string eventId, string param1, string param2, long? param3, long? param4, string param5, string customData)
            {
                return CreateEvent(0, rooted, pushedGrid, 1500000000000L, 3600000, sessionId, elapsedTime, groupId, eventId, param1, param2, param3, param4, param5, customData);
            }
        }

        private BigQueryTracker tracker;
        private BigQueryWorker worker;

        /// <summary>
        /// Caches a grid whose reportingId is rep-1 and whose only active group is ads, waits for
        /// it to load, then wires the chain. session.Init runs last, and in both tests its
        /// new-session event is the first one stored.
        /// </summary>
        private async Task StartTracker()
        {
            WriteGridCache(@"{""reportingId"":""rep-1"",""rewardedPushRequest"":true,""activeEventGroups"":[""ads""]}");
            var appData = NewAppData(false);
            var gridManager = NewGridManager(appData);
            await InitAndWaitForGrid(gridManager);

            worker = new BigQueryWorker { AppData = appData, GridManager = gridManager };
            var session = new AppSession();
            tracker = new BigQueryTracker { GridManager = gridManager, BigQueryWorker = worker, AppSession = session, BigQueryEventFactory = new NoNetworkEventFactory() };
            worker.Init();
            tracker.Init();
            session.Init();
        }

        [Fact]
        public async Task Events_OfActiveGroupsAndSessions_StoredInDatabase()
        {
            await StartTracker();

            // Shop is not an active group, so opened is dropped, while the call ending in true is
            // stored; with new-session that makes 3 pending events.
            tracker.AddEvent("ads", "shown", "smaato", null, 2, null, null, null);
            tracker.AddEvent("shop", "opened", null, null, null, null, null, null);
            tracker.AddEvent("shop", "forced", null, null, null, null, null, null, true);
            await WaitUntil(() => worker.PendingEventCount == 3);

            var db = new BigQueryEventDatabase();
            // Sorting by SequenceNumber gives insertion order: new-session, then shown, then
            // forced.
            var events = db.BigQueryEventDao.FindAll(db.GetConnection()).OrderBy(e => e.SequenceNumber).Select(e => JObject.Parse(e.Data)).ToList();
            Assert.Equal(3, events.Count);
            Assert.Equal(@"{""wifi"":0,""jb"":false,""rp"":true,""rts"":1500000000000,""rtzo"":3600000,""sid"":1,""res"":0,""gid"":""session"",""eid"":""new-session""}",
                events[0].ToString(Newtonsoft.Json.Formatting.None));
            // Null parameters are left out of the JSON, so only p1 and p3 appear after gid and
            // eid.
            Assert.Equal(@"{""wifi"":0,""jb"":false,""rp"":true,""rts"":1500000000000,""rtzo"":3600000,""sid"":1,""gid"":""ads"",""eid"":""shown"",""p1"":""smaato"",""p3"":2}",
                events[1].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Equal("forced", (string)events[2]["eid"]);
        }

        [Fact]
        public async Task Send_UploadsStoredEventsToSetAddress_KeepsThemUntilServerAccepts()
        {
            Storage.LocalSettings.Values["BigQueryUploadUrl"] = Server.BaseUrl + "/bq/upload";
            // The first answer is 500, so the first forced upload reaches the server but is not
            // accepted.
            Server.Answer("/bq/upload", 500, "");
            await StartTracker();
            tracker.AddEvent("ads", "shown", null, null, null, null, null, null);
            await WaitUntil(() => worker.PendingEventCount == 2);

            // Without the flag the call returns false; with the flag it returns true even though
            // the server answers 500.
            Assert.False(tracker.SendEventsToBackend());
            Assert.True(tracker.SendEventsToBackend(true));
            var failed = Server.NextRequest();
            Server.Answer("/bq/upload", 200, "");
            Assert.True(tracker.SendEventsToBackend(true));
            var accepted = Server.NextRequest();

            // The retry sends the same body, so rejected events are resent unchanged along with
            // the grid's reportingId.
            Assert.Equal(failed.Body, accepted.Body);
            var body = JObject.Parse(accepted.Body);
            Assert.Equal("rep-1", (string)body["reportingId"]);
            Assert.Equal(new[] { "new-session", "shown" }, body["events"].Select(e => (string)e["eid"]));
            // The pending count and the stored rows fall to zero only after the 200 answer.
            await WaitUntil(() => worker.PendingEventCount == 0);
            var db = new BigQueryEventDatabase();
            Assert.Equal(0, db.BigQueryEventDao.Count(db.GetConnection()));
        }
    }
}
