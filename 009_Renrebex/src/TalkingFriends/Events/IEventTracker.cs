/*
 * Sets out the analytics event tracker: it is set up with an AppContext, told when the app starts,
 * resumes and suspends, and fed purchase, currency and general events.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;
using Renrebex.Core.Animations;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.VirtualCurrency;
using Windows.Foundation;

namespace Renrebex.TalkingFriends.Events
{
    public interface IEventTracker
    {
        void Init(AppContext appContext);

        void OnAppStart();

        void OnAppResume();

        void OnAppSuspend();

        void AddPurchaseEvent(PurchaseStateChangeData data);

        /// <summary>
        /// This purchase overload also takes a change amount and a new balance, both nullable.
        /// </summary>
        void AddPurchaseEvent(PurchaseStateChangeData data, int? changeAmount, int? newBalance);

        void AddCurrencyEvent(string eventId, string itemId, string currencyId, int amount, int balance);

        void AddEvent(string groupId, string eventId, string param1 = null, string adProviderName = null, long? param3 = null, long? param4 = null, string p5 = null, string customData = null, bool forceActive = false);

        /// <summary>
        /// The two AddEvent overloads differ only in elapsedTime. A call such as AddEvent(g, e, 5)
        /// binds 5 to elapsedTime here, because an int does not convert to the string param1 of the
        /// other overload.
        /// </summary>
        void AddEvent(string groupId, string eventId, int elapsedTime, string param1 = null, string adProviderName = null, long? param3 = null, long? param4 = null, string p5 = null, string customData = null, bool forceActive = false);

    }
}
