/*
 * Implements IEventTracker with every method empty, so calls have no effect and send nothing. Init
 * ignores the app context, so no call order is required. Assigning an instance to the writable
 * EventTracker.Instance in place of WinRTEventTracker turns tracking off without changing call
 * sites.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;
using Renrebex.TalkingFriends.Billing;
using Renrebex.FunNetwork.Analytics.BigQuery;
using Renrebex.FunNetwork.Data;

namespace Renrebex.TalkingFriends.Events
{
    public class DummyEventTracker : IEventTracker
    {
        #region IEventTracker implementation

        public void Init(AppContext appContext)
        {
        }

        public void OnAppStart()
        {
        }

        public void OnAppResume()
        {
        }

        public void OnAppSuspend()
        {
        }

        public void AddPurchaseEvent(PurchaseStateChangeData data)
        {
        }

        public void AddPurchaseEvent(PurchaseStateChangeData data, Int32? changeAmount, Int32? newBalance)
        {
        }

        public void AddCurrencyEvent(string eventId, string itemId, string currencyId, int amount, int balance)
        {
        }

        /// <summary>
        /// The optional parameter defaults match those of WinRTEventTracker's overloads.
        /// </summary>
        public void AddEvent(string groupId, string eventId, string param1 = null, string param2 = null,
        long? param3 = null, long? param4 = null, string param5 = null, string customData = null, bool forceActive = false)
        {
        }

        public void AddEvent(string groupId, string eventId, int elapsedTime, string param1 = null, string param2 = null,
        long? param3 = null, long? param4 = null, string param5 = null, string customData = null, bool forceActive = false)
        {
        }

        #endregion
    }
}
