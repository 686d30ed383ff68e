/*
 * In-app purchase contract: buy by IAP id with an optional developer payload, confirm processed
 * transactions, check for pending purchases, read every order, and look up ids, bought items,
 * prices, billing availability and the store name.
 */
using System.Collections.Generic;

namespace Renrebex.TalkingFriends.Billing
{
    public interface IPurchaseManager
    {
        bool IsIapUser();

        bool Buy(string iapId, string developerPayload = null);

        void ConfirmPurchaseProcessed(string transactionId);

        void CheckForPendingPurchases();

        bool IsBillingAvailable();

        IReadOnlyList<PurchaseStateChangeData> ReadAllOrders();

        ISet<string> GetAllIapIds();

        bool HasBoughtIap(string iapId);

        ISet<string> GetBoughtIapIds();

        string GetPrice(string iapId);

        string GetStoreName();
    }
}
