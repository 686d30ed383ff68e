using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Analytics.BigQuery.Database;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Web;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Web;

namespace Renrebex.FunNetwork.Analytics.BigQuery
{
    /// <summary>
    /// Keeps the events in the BigQueryEventDatabase until they are uploaded. All database and
    /// upload work runs one job at a time off the caller's thread, in the order it was posted.
    /// The upload address is the local setting "BigQueryUploadUrl"; while it is unset the events
    /// stay stored.
    /// </summary>
    public class BigQueryWorker
    {
        private const string Tag = "BigQueryWorker";

        private static readonly IsolatedStorageProperty<string> setting_UploadUrl = new IsolatedStorageProperty<string>("BigQueryUploadUrl", null);

        private readonly object QueueLock = new object();
        private Task Queue = Task.FromResult(true);

        private BigQueryEventDatabase Database;
        private int pendingEventCount;

        public AppData AppData { private get; set; }

        public GridManager GridManager { private get; set; }

        /// <summary>
        /// Events stored and not yet uploaded, as of the last finished job.
        /// </summary>
        public int PendingEventCount
        {
            get { return Volatile.Read(ref pendingEventCount); }
        }

        public void Init()
        {
            Post(() => {
                Database = new BigQueryEventDatabase();
                Volatile.Write(ref pendingEventCount, Database.BigQueryEventDao.Count(Database.GetConnection()));
                Logger.DebugT(Tag, "Init: {0} pending events", pendingEventCount);
            });
        }

        public void PostAddEvent(BigQueryEvent bqe)
        {
            Post(() => {
                Database.BigQueryEventDao.Insert(Database.GetConnection(), bqe);
                Interlocked.Increment(ref pendingEventCount);
            });
        }

        public void PostSendEvents(string reportingId)
        {
            Post(() => SendEvents(reportingId));
        }

        private void Post(Action job)
        {
            lock (QueueLock) {
                Queue = Queue.ContinueWith(t => {
                    try {
                        job();
                    } catch (Exception e) {
                        Logger.ErrorT(Tag, e, "Event job failed");
                    }
                }, TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Posts every stored event in one body, {"reportingId": ..., "events": [...]}, and
        /// deletes them once the server answers 200.
        /// </summary>
        private void SendEvents(string reportingId)
        {
            var uploadUrl = setting_UploadUrl.Value;
            if (string.IsNullOrWhiteSpace(uploadUrl)) {
                Logger.WarnT(Tag, "No upload address set; {0} events kept", pendingEventCount);
                return;
            }

            var db = Database.GetConnection();
            List<BigQueryEvent> events = Database.BigQueryEventDao.FindAll(db).OrderBy(e => e.SequenceNumber).ToList();
            if (events.Count == 0) {
                return;
            }

            var body = new JObject();
            body["reportingId"] = reportingId;
            body["events"] = new JArray(events.Select(e => JObject.Parse(e.Data)));

            var response = RestCall.PostAsync(new Url(uploadUrl), AppData.UserAgent, body.ToString(Formatting.None)).Result;
            if (response.StatusCode == null || response.StatusCode.Value != HttpStatusCode.OK) {
                Logger.ErrorT(Tag, response.Exception, "Uploading {0} events failed", events.Count);
                return;
            }

            foreach (var e in events) {
                Database.BigQueryEventDao.Delete(db, e.SequenceNumber);
            }
            Interlocked.Add(ref pendingEventCount, -events.Count);
            Logger.DebugT(Tag, "Uploaded {0} events", events.Count);
        }
    }
}
