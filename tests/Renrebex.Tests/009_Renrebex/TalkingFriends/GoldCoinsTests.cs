/*
 * Checks GoldCoinsManager buying an add-on with coins and refusing when coins are short, and
 * VcaDatabase transactions that commit or roll back. Results are read from the in-memory account
 * and also from the JSON storage properties vcaAccount and vcaStock, which a restart would load.
 * Balances are taken before acting because the manager and storage are shared across tests in the
 * collection.
 */
using System;
using Newtonsoft.Json;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.TalkingFriends.VirtualCurrency.Database;
using Renrebex.Utils;
using Xunit;

namespace Renrebex.Tests.TalkingFriends
{
    [Collection("StorageManager")]
    public class GoldCoinsTests
    {
        public GoldCoinsTests()
        {
            TalkingFriendsTestSetup.Install();
        }

        /// <summary>
        /// Builds an add-on from JSON with only its id and price set; every other member keeps its
        /// default.
        /// </summary>
        private static AddOn NewAddOn(string id, int price)
        {
            return JsonConvert.DeserializeObject<AddOn>("{ \"addOnId\": \"" + id + "\", \"price\": " + price + " }");
        }

        [Fact]
        public void BuysAnAddOnWithEnoughCoinsFiresTheBalanceEventAndSavesTheState()
        {
            var manager = GoldCoinsManager.Instance;
            // Grants 150 free coins first, so the balance covers the 100-coin cap whatever earlier
            // tests left.
            manager.GotFreeGoldCoins(GoldCoinsPack.Daily.Id, null, 150);
            int before = manager.Account.Balance;
            var cap = NewAddOn("cap", 100);
            var listener = new RecordingListener();
            EventBus.Instance.AddListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            // The finally block removes the listener even when an assertion fails, so it does not
            // collect events from later tests.
            try
            {
                Assert.True(manager.HasEnoughCurrencyToBuy(cap));
                manager.BuyAddOnAtFullPrice(cap);
            }
            finally
            {
                EventBus.Instance.RemoveListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            }

            Assert.Equal(before - 100, manager.Account.Balance);
            Assert.Contains("cap", manager.AddOnStock);
            // Exactly one balance event is expected, carrying the balance before and after the
            // purchase.
            var change = (VcaBalanceChangeEvent)Assert.Single(listener.Events).Value;
            Assert.Equal(before, change.OldBalance);
            Assert.Equal(before - 100, change.Balance);
            // What a restart reads back from the VcaDatabase state table.
            Assert.Equal(before - 100, new JSONStorageProperty<VcaAccount>("vcaAccount").Value.Balance);
            Assert.Contains("cap", new JSONStorageProperty<AddOnStock>("vcaStock").Value);
        }

        [Fact]
        public void RefusesWithoutEnoughCoins()
        {
            var manager = GoldCoinsManager.Instance;
            int balance = manager.Account.Balance;
            var listener = new RecordingListener();
            EventBus.Instance.AddListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            try
            {
                // A price one coin above the balance is refused both by the purchase check and by
                // a direct consume, and neither raises a balance event.
                Assert.False(manager.HasEnoughCurrencyToBuy(NewAddOn("crown", balance + 1)));
                Assert.False(manager.RequestConsumeGoldCoins(balance + 1));
            }
            finally
            {
                EventBus.Instance.RemoveListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            }

            Assert.Equal(balance, manager.Account.Balance);
            Assert.Empty(listener.Events);
        }

        [Fact]
        public void TransactionCommitsOnSuccessAndRollsBackOnFailure()
        {
            var db = VcaDatabase.Instance;
            // Resets the account so the sums below are fixed: 40 + 10 = 50 after the first
            // transaction.
            db.StateTable.Account = new VcaAccount(false, 40, 0, false, false, false, false, false);
            int rows = db.TransactionTable.LoadAll().Count;

            // Returning true commits both the credit and the added transaction row.
            db.ExecuteInTransaction(() =>
            {
                db.StateTable.Account.Credit(10);
                db.TransactionTable.Add(new VcaTransaction(VcaTransaction.TYPE_PURCHASE_GOLD_COINS, "daily", 10, 50));
                return true;
            });
            // ExecuteInTransaction is expected to catch this exception, since the test goes on.
            // Both changes roll back, so the balance stays 50 rather than 110 and only one row is
            // added.
            db.ExecuteInTransaction(() =>
            {
                db.StateTable.Account.Credit(60);
                db.TransactionTable.Add(new VcaTransaction(VcaTransaction.TYPE_PURCHASE_GOLD_COINS, "daily", 60, 110));
                throw new InvalidOperationException("failed half-way");
            });

            Assert.Equal(50, db.StateTable.Account.Balance);
            Assert.Equal(rows + 1, db.TransactionTable.LoadAll().Count);
            // The stored account matches memory after the rollback.
            Assert.Equal(50, new JSONStorageProperty<VcaAccount>("vcaAccount").Value.Balance);
        }
    }
}
