/*
 * Checks that GoldCoinsPurchaseHelper credits coins only for a purchased state-change event and
 * confirms that transaction with the purchase manager. Each test instance installs the shared test
 * storage, sets up a catalogue with one 250-coin pack, and builds a helper over
 * TestPurchaseManager and the shared managers. Dispose takes the helper off the shared EventBus.
 * Balances are read before each event and compared after, since the account is shared and may
 * already hold coins.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.VirtualCurrency;
using Xunit;

namespace Renrebex.Tests.TalkingFriends
{
    /// <summary>
    /// Coins come only from the purchase-state event (-202). The purchase manager here answers
    /// unpaid; only the test's own Purchase call makes a purchase.
    /// </summary>
    [Collection("StorageManager")]
    public class CoinPurchaseTests : IDisposable
    {
        private readonly TestPurchaseManager purchaseManager = new TestPurchaseManager();
        private readonly GoldCoinsPurchaseHelper helper;

        public CoinPurchaseTests()
        {
            TalkingFriendsTestSetup.Install();
            IapPackManager.Instance.Setup(JObject.Parse("{ 'iapuPacks': [ { 'id': '" + GoldCoinsPack.Stack.Id
                + "', 'price': '0.99', 'items': [ { 'name': 'coins', 'amount': 250 } ] } ] }"));
            // Building the helper is what makes it react to events fired on EventBus.Instance, as
            // the tests below rely on; Dispose undoes that.
            helper = new GoldCoinsPurchaseHelper(purchaseManager, GoldCoinsManager.Instance, IapPackManager.Instance);
        }

        public void Dispose()
        {
            // Removes the helper from each of these ids, so helpers from earlier test instances do
            // not credit coins again when a later test fires its event.
            foreach (int eventId in new[] { -9, -202, -150, -152, -153 })
            {
                EventBus.Instance.RemoveListener(eventId, helper);
            }
        }

        [Fact]
        public void UnpaidPurchaseCreditsNothing()
        {
            int balance = GoldCoinsManager.Instance.Account.Balance;

            // Buy starts nothing here, so the cancelled state change is the only event and no pack
            // is marked bought.
            Assert.False(purchaseManager.Buy(GoldCoinsPack.Stack.Id));
            EventBus.Instance.FireEvent(CommonEvents.BILLING_PURCHASE_STATE_CHANGE, new PurchaseStateChangeData(
                "unpaid-1", PurchaseState.CANCELED, GoldCoinsPack.Stack.Id, 1, 0, null, false));

            // A CANCELED state changes neither the balance nor the confirmations.
            Assert.Equal(balance, GoldCoinsManager.Instance.Account.Balance);
            Assert.Empty(purchaseManager.Confirmed);
        }

        [Fact]
        public void PaidPurchaseCreditsThePackOnceAndIsConfirmed()
        {
            int balance = GoldCoinsManager.Instance.Account.Balance;
            int purchased = GoldCoinsManager.Instance.Account.TotalPurchased;

            // Purchase marks the pack bought and returns a PURCHASED event, which the bus delivers
            // to the helper.
            EventBus.Instance.FireEvent(CommonEvents.BILLING_PURCHASE_STATE_CHANGE, purchaseManager.Purchase(GoldCoinsPack.Stack.Id, "order-1"));

            Assert.Equal(balance + 250, GoldCoinsManager.Instance.Account.Balance);
            Assert.Equal(purchased + 250, GoldCoinsManager.Instance.Account.TotalPurchased);
            // The transaction is confirmed exactly once, with the id from the event.
            Assert.Equal(new[] { "order-1" }, purchaseManager.Confirmed);
        }
    }

    /// <summary>
    /// Purchase manager that answers unpaid: Buy starts nothing and nothing is owned, unless the
    /// test calls Purchase. Confirmed lists the transactions the game confirmed.
    /// </summary>
    internal sealed class TestPurchaseManager : IPurchaseManager
    {
        /// <summary>
        /// Pack ids the test has purchased; IsIapUser, HasBoughtIap and GetBoughtIapIds all answer
        /// from this set.
        /// </summary>
        private readonly HashSet<string> bought = new HashSet<string>();
        public readonly List<string> Confirmed = new List<string>();

        public PurchaseStateChangeData Purchase(string iapId, string transactionId)
        {
            bought.Add(iapId);
            return new PurchaseStateChangeData(transactionId, PurchaseState.PURCHASED, iapId, 1, 0, null, false);
        }

        public bool IsIapUser() { return bought.Count > 0; }
        public bool Buy(string iapId, string developerPayload = null) { return false; }
        public void ConfirmPurchaseProcessed(string transactionId) { Confirmed.Add(transactionId); }
        public void CheckForPendingPurchases() { }
        public bool IsBillingAvailable() { return true; }
        public IReadOnlyList<PurchaseStateChangeData> ReadAllOrders() { return new List<PurchaseStateChangeData>(); }
        public ISet<string> GetAllIapIds() { return new HashSet<string> { GoldCoinsPack.Stack.Id }; }
        public bool HasBoughtIap(string iapId) { return bought.Contains(iapId); }
        /// <summary>
        /// Returns a new set, so callers cannot change the record of bought packs.
        /// </summary>
        public ISet<string> GetBoughtIapIds() { return new HashSet<string>(bought); }
        public string GetPrice(string iapId) { return null; }
        public string GetStoreName() { return "test-store"; }
    }
}
