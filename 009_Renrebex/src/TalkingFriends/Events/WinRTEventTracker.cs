/*
 * Sends analytics through a BigQueryTracker. Init must run first: it builds the worker, tracker
 * and app session, wires the app data and grid manager into them and initializes all three, and
 * every other method uses those fields. App start and resume flush queued events to the backend,
 * while resume and suspend also update the session. Purchase events pass only for new successful
 * purchases and become either a plain "gc"/"iap" event carrying JSON details, or a currency event
 * when a balance is given.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;
using Renrebex.TalkingFriends.Billing;
using Renrebex.FunNetwork.Analytics.BigQuery;
using Renrebex.FunNetwork.Data;
using System.IO;
using Newtonsoft.Json;

namespace Renrebex.TalkingFriends.Events
{
    public class WinRTEventTracker : IEventTracker
    {
        /// <summary>
        /// The BigQuery tracker.
        /// </summary>
        private BigQueryTracker eventTracker;

        /// <summary>
        /// The app session.
        /// </summary>
        private AppSession appSession;

        #region IEventTracker implementation

        public void Init(AppContext appContext)
        {
            BigQueryWorker bqWorker = new BigQueryWorker();
            eventTracker = new BigQueryTracker();
            appSession = new AppSession();

            bqWorker.AppData = appContext.AppData;
            bqWorker.GridManager = appContext.GridManager;
            eventTracker.GridManager = appContext.GridManager;
            eventTracker.BigQueryWorker = bqWorker;
            eventTracker.AppSession = appSession;

            // Each object is initialized only after all references between them are set.
            bqWorker.Init();
            eventTracker.Init();
            appSession.Init();
        }

        public void OnAppStart()
        {
            eventTracker.SendEventsToBackend(true);
        }

        public void OnAppResume()
        {
            appSession.OnAppResume();
            eventTracker.SendEventsToBackend(false);
        }

        public void OnAppSuspend()
        {
            appSession.OnAppPause();
        }

        public void AddPurchaseEvent(PurchaseStateChangeData data)
        {
            AddPurchaseEvent(data, null, null);
        }

        public void AddPurchaseEvent(PurchaseStateChangeData data, Int32? changeAmount, Int32? newBalance)
        {
            // Failed, canceled and restored purchases are dropped, so purchases replayed at store
            // load are not recorded.
            if (data.PurchaseState != PurchaseState.PURCHASED || data.JustRestore) 
            {
                return;
            }
            
            string customData = null;
            // Writes e.g. {"orderId":"...","productId":"...","packageName":"...","token":"..."},
            // with token present only when PurchaseToken is not null.
            using (StringWriter stringWriter = new StringWriter())
            using ( var jsonWriter = new JsonTextWriter(stringWriter) )
            {
                jsonWriter.WriteStartObject();
                jsonWriter.WritePropertyName("orderId");
                jsonWriter.WriteValue(data.TransactionId);
                jsonWriter.WritePropertyName("productId");
                jsonWriter.WriteValue(data.ItemId);
                jsonWriter.WritePropertyName("packageName");
                jsonWriter.WriteValue(AppConfiguration.ApplicationName);
                if (data.PurchaseToken != null)
                {
                    jsonWriter.WritePropertyName("token");
                    jsonWriter.WriteValue(data.PurchaseToken);
                }
                jsonWriter.WriteEndObject();
                customData = stringWriter.ToString();
            }

            // Without a balance a plain event is sent with the item id as param2 and the JSON as
            // customData; with one, a currency event is sent and the change defaults to 0 when not
            // given.
            if (newBalance == null)
            {
                AddEvent("gc", "iap", null, data.ItemId, null, null, null, customData);
            } 
            else
            {
                AddCurrencyEvent("iap", data.ItemId, AppConfiguration.VirtualCurrencyType, changeAmount.HasValue ? changeAmount.Value : 0, newBalance.Value);
            }
        }

        public void AddCurrencyEvent(string eventId, string itemId, string currencyId, int changeAmount, int newBalance)
        {
            eventTracker.AddCurrencyEvent(eventId, itemId, currencyId, changeAmount, newBalance);
        }

        public void AddEvent(string groupId, string eventId, string param1 = null, string param2 = null, 
                             long? param3 = null, long? param4 = null, string param5 = null, string customData = null, bool forceActive = false)
        {
            eventTracker.AddEvent(groupId, eventId, param1, param2, param3, param4, param5, customData, forceActive);
        }

        public void AddEvent(string groupId, string eventId, int elapsedTime, string param1 = null, string param2 = null,
                             long? param3 = null, long? param4 = null, string param5 = null, string customData = null, bool forceActive = false)
        {
            // Unlike the other overload, this one also passes the current session id and the
            // elapsed time.
            eventTracker.AddEvent(groupId, eventId, eventTracker.AppSession.SessionId, elapsedTime, param1, param2, param3, param4, param5, customData, forceActive);
        }

        #endregion
    }
}
