/*
 * Wraps the Windows Store manager as the app's single purchase manager. Initialize hooks the
 * store's events and starts loading the catalogue; purchases reported before it arrives are queued
 * and replayed as restores once it does, after which BILLING_BECOMES_AVAILABLE fires and the
 * normal buy handlers take over. Each purchase result goes through PurchaseStateChange, which
 * keeps successful purchases in pendingPurchases by transaction id and fires
 * BILLING_PURCHASE_STATE_CHANGE. The consumer must then call ConfirmPurchaseProcessed with that id
 * so the store is told and the entry and any stored developer payload are dropped.
 */
using System;
using System.Collections.Generic;
using Renrebex.Core.Utils;
using Renrebex.FunNetwork;
using Renrebex.FunNetwork.Store;
using Renrebex.TalkingFriends.Events;
using Renrebex.Utils;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;
using Windows.ApplicationModel.Store;

namespace Renrebex.TalkingFriends.Billing
{
    public class PurchaseManager : IPurchaseManager
    {

        /// <summary>
        /// Also returned as the store name and sent with every purchase analytics event.
        /// </summary>
        private const string ANALYTICS_BILLING_PARAM_KEY = "windows-store";
        
        /// <summary>
        /// Set to true only by OnStoreDataLoaded and never cleared; it gates Buy through
        /// IsBillingAvailable, pending replays and re-initialization.
        /// </summary>
        private bool storeDataLoaded;
        private StoreManager storeManager;

        private static IPurchaseManager instance = new PurchaseManager();
        public static IPurchaseManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Initialize the <see cref="PurchaseManager"></see>
        /// </summary>
        /// <param name="storeManager">The <see cref="StoreManager"></see></param>
        public static void Initialize(StoreManager storeManager)
        {
            ((PurchaseManager)instance).InitializeManager(storeManager);
        }

        /// <summary>
        /// Persisted map from IAP id to the developer payload given to Buy, so the payload can be
        /// read back when the purchase result arrives, even after a restart; it holds one payload
        /// per id.
        /// </summary>
        private static readonly JSONStorageProperty<Dictionary<string, string>> pendingPayloads = new JSONStorageProperty<Dictionary<string, string>>("pendingPayloads", new Dictionary<string, string>());
        private IDictionary<string, KeyValuePair<float?, string>> pricePairs = new Dictionary<string, KeyValuePair<float?, string>>();
        private List<StoreItem> storeItems = new List<StoreItem>();
        /// <summary>
        /// Non-consumables already confirmed in this process; further state changes for them are
        /// ignored. Held in memory only.
        /// </summary>
        private HashSet<string> rewardedIapIds = new HashSet<string>();
        /// <summary>
        /// Purchases reported while the catalogue is still loading, replayed and cleared by
        /// OnStoreDataLoaded.
        /// </summary>
        private List<PendingPurchase> restoredPurchases = new List<PendingPurchase>();
        /// <summary>
        /// Successful purchases awaiting ConfirmPurchaseProcessed, keyed by transaction id.
        /// </summary>
        private Dictionary<string, PendingPurchase> pendingPurchases = new Dictionary<string, PendingPurchase>();
        

        private PurchaseManager() {}
        

        #region IPurchaseManager implementation

        public bool IsIapUser()
        {
            return (storeManager != null && storeManager.UserData != null && storeManager.UserData.IsIAPUser);
        }

        /// <summary>
        /// Returns false when billing is not ready or the id is not in the catalogue. If starting
        /// the store purchase throws, subscribers get an ERROR state change and false is returned.
        /// True only means the purchase was started; its outcome arrives later through
        /// OnBuyComplete or OnBuyFailed.
        /// </summary>
        public bool Buy(string iapId, string developerPayload = null)
        {
            if (!IsBillingAvailable())
            {
                return false;
            }

            StoreItem item = GetItem(iapId);
            if (item == null)
            {
                return false;
            }

            try
            {
                if (!String.IsNullOrWhiteSpace(developerPayload))
                {
                    // Stored before StartBuying so it is present when the result callback runs.
                    AddPendingDeveloperPayload(iapId, developerPayload);
                }
                storeManager.StartBuying(iapId);
                AnalyticsLogger.LogEvent("InAppPurchaseStarted", ANALYTICS_BILLING_PARAM_KEY, iapId);
            }
            catch (Exception)
            {
                PurchaseStateChange(PurchaseState.ERROR, iapId, null, false);
                return false;
            }

            return true;
        }

        public void ConfirmPurchaseProcessed(string transactionId)
        {
            // Ids not found here are ignored, so calls after the first for the same transaction do
            // nothing.
            if (pendingPurchases.ContainsKey(transactionId))
            {
                PendingPurchase pendingPurchase = pendingPurchases[transactionId];
                pendingPurchases.Remove(transactionId);
                RemovePendingDeveloperPayload(pendingPurchase.Id);
                if (pendingPurchase.PurchaseState == PurchaseState.PURCHASED)
                {
                    StoreItem item = GetItem(pendingPurchase.Id);
                    // Consumables stay out of rewardedIapIds so they can be bought and reported
                    // again.
                    if (item != null && item.ProductType != ProductType.Consumable)
                    {
                        rewardedIapIds.Add(pendingPurchase.Id);
                    }
                    // The store is told only once the consumer has handled the purchase; until
                    // then the entry stays pending and CheckForPendingPurchases can announce it
                    // again.
                    storeManager.ConfirmPurchaseProcessed(pendingPurchase.Id, pendingPurchase.Receipt.TransactionId);
                    EventBus.Instance.FireEvent(CommonEvents.WARDROBE_BUY_GC_STATE_UPDATE_ITEMS); // item should appear in Wardrobe
                }
            }
        }

        public void CheckForPendingPurchases()
        {
            // Does nothing before store data loads or when nothing is pending.
            if (storeDataLoaded && pendingPurchases.Count > 0)
            {
                CommonUtils.RunOnMainThreadAsync(() =>
                {
                    lock (pendingPurchases)
                    {
                        // The replay walks a copied list rather than the dictionary itself.
                        List<PendingPurchase> purchases = new List<PendingPurchase>();
                        foreach (PendingPurchase purchase in pendingPurchases.Values)
                        {
                            purchases.Add(purchase);
                        }

                        foreach (PendingPurchase purchase in purchases)
                        {
                            // Fires the state change event again for each pending purchase so a
                            // listener can handle and confirm it.
                            PurchaseStateChange(purchase);
                        }
                    }
                });
            }
        }

        public bool IsBillingAvailable()
        {
            // False until the catalogue has loaded with at least one item.
            return storeDataLoaded && storeManager != null && storeItems != null && storeItems.Count > 0;
        }

        public System.Collections.Generic.IReadOnlyList<PurchaseStateChangeData> ReadAllOrders()
        {
            // Always returns an empty list.
            List<PurchaseStateChangeData> data = new List<PurchaseStateChangeData>();
            return data;
        }

        public System.Collections.Generic.ISet<string> GetAllIapIds()
        {
            ISet<string> iapIds = new HashSet<string>();
            foreach (StoreItem item in storeItems)
            {
                iapIds.Add(item.Id);
            }
            return iapIds;
        }

        public System.Collections.Generic.ISet<string> GetBoughtIapIds()
        {
            ISet<string> iapIds = new HashSet<string>();
            // Either the store's active flag or a key in local settings counts as bought.
            IProperty storage = StorageManager.Current.LocalSettings.Values; // old versions used to store bought IAPs locally
            foreach (StoreItem item in storeItems)
            {
                if (item.IsActive || storage.Contains(item.Id))
                {
                    iapIds.Add(item.Id);
                }
            }
            return iapIds;
        }

        public bool HasBoughtIap(string iapId)
        {
            // Reads only local settings, not the store's active flag that GetBoughtIapIds also
            // accepts.
            return StorageManager.Current != null && StorageManager.Current.LocalSettings.Values.Contains(iapId); // old versions used to store bought IAPs locally
        }

        public string GetPrice(string iapId)
        {
            StoreItem item = GetItem(iapId);
            if (item != null)
            {
                return item.FormattedPrice;
            }
            return null;
        }

        public string GetStoreName()
        {
            return ANALYTICS_BILLING_PARAM_KEY;
        }

        #endregion

        #region Store event handlers

        private void OnStoreDataLoaded(StoreDataLoadedEventArgs e)
        {
            // From here on, completions go to OnBuyComplete and failures to OnBuyFailed instead of
            // being queued as restores.
            storeManager.OnStoreDataLoaded -= OnStoreDataLoaded;
            storeManager.OnBuyComplete -= OnRestoreDuringStoreInit;
            storeManager.OnBuyComplete += OnBuyComplete;
            storeManager.OnBuyFailed += OnBuyFailed;

            // Items must be set before the replay below, because PurchaseStateChange drops any
            // product that GetItem cannot find.
            storeItems = e.StoreItems;
            storeDataLoaded = true;

            foreach (PendingPurchase pendingPurchase in restoredPurchases)
            {
                // Queued purchases are reported with justRestore set to true.
                PurchaseStateChange(PurchaseState.PURCHASED, pendingPurchase.Id, pendingPurchase.Receipt, true);
            }
            restoredPurchases.Clear();
            EventBus.Instance.FireEvent(CommonEvents.BILLING_BECOMES_AVAILABLE);
        }

        private void OnRestoreDuringStoreInit(StoreBuySuccessEventArgs e)
        {
            string productId = e.ReceiptData.ProductId;
            // Only queued here, because GetItem cannot resolve products until the catalogue loads.
            PendingPurchase pendingPurchase = new PendingPurchase(PurchaseState.PURCHASED, productId, e.ReceiptData, true);
            restoredPurchases.Add(pendingPurchase);
        }

        private void OnBuyComplete(StoreBuySuccessEventArgs e)
        {
            string productId = e.ReceiptData.ProductId;
            PurchaseStateChange(PurchaseState.PURCHASED, productId, e.ReceiptData, false);
            AnalyticsLogger.LogEvent("InAppPurchaseCompleted", ANALYTICS_BILLING_PARAM_KEY, productId);
        }

        private void OnBuyFailed(StoreBuyFailedEventArgs e)
        {
            string productId = e.ProductId;
            PurchaseStateChange(PurchaseState.CANCELED, productId, null, false);
            AnalyticsLogger.LogEvent("InAppPurchaseCanceled", ANALYTICS_BILLING_PARAM_KEY, productId);
        }

        #endregion

        /// <summary>
        /// Returns at once after data has loaded. Otherwise it unhooks every handler from a
        /// previous store manager, so calling it again before loading finishes leaves no duplicate
        /// subscriptions, then hooks the new manager and starts loading.
        /// </summary>
        private void InitializeManager(StoreManager storeManager)
        {
            if (storeDataLoaded)
            {
                return;
            }
            if (this.storeManager != null)
            {
                this.storeManager.OnStoreDataLoaded -= OnStoreDataLoaded;
                this.storeManager.OnBuyComplete -= OnRestoreDuringStoreInit;
                this.storeManager.OnBuyComplete -= OnBuyComplete;
                this.storeManager.OnBuyFailed -= OnBuyFailed;
            }
            this.storeManager = storeManager;
            storeManager.OnStoreDataLoaded += OnStoreDataLoaded;
            storeManager.OnBuyComplete += OnRestoreDuringStoreInit;
            storeManager.StartLoadingStoreData();
        }

        private StoreItem GetItem(string iapId)
        {
            return storeItems != null ? storeItems.Find((StoreItem item) => item.Id == iapId) : null;
        }

        private void AddPendingDeveloperPayload(string iapId, string developerPayload)
        {
            try
            {
                Dictionary<String, String> currentPayloads = PurchaseManager.pendingPayloads.Value;
                // Dictionary.Add throws on an id already present and the catch swallows it, so a
                // second payload for an id still pending keeps the first.
                currentPayloads.Add(iapId, developerPayload);
                PurchaseManager.pendingPayloads.Value = currentPayloads;
            }
            catch // possible multi-threading issues
            {}
        }

        private void RemovePendingDeveloperPayload(string iapId)
        {
            try
            {
                Dictionary<String, String> currentPayloads = PurchaseManager.pendingPayloads.Value;
                currentPayloads.Remove(iapId);
                PurchaseManager.pendingPayloads.Value = currentPayloads;
            }
            catch // possible multi-threading issues
            { }
        }

        private void PurchaseStateChange(PendingPurchase purchase)
        {
            PurchaseStateChange(purchase.PurchaseState, purchase.Id, purchase.Receipt, purchase.JustRestore);
        }

        private void PurchaseStateChange(PurchaseState state, string productId, ReceiptData receiptData, bool justRestore)
        {
            StoreItem item = GetItem(productId);
            if (item == null)
            {
                return;
            }
            // A non-consumable already confirmed in this process is not reported again.
            if (item.ProductType != ProductType.Consumable && rewardedIapIds.Contains(productId)) { return; }

            long time = TimeUtils.CurrentTimeMillis();
            // Without a receipt the id is the product id plus the current milliseconds, e.g.
            // "pack_12345"; such an id is never a key in pendingPurchases.
            string transactionId = (receiptData != null) ? receiptData.TransactionId.ToString() : (productId + "_" + time);
            // The receipt XML becomes the event's PurchaseToken; it is null without a receipt.
            string inApp = (receiptData != null) ? receiptData.ReceiptXml : null;
            // Every reported change carries a quantity of 1.
            int quantity = 1;
            string developerPayload = null;
            if (pendingPayloads.Value.ContainsKey(productId))
            {
                developerPayload = pendingPayloads.Value[productId];
            }

            // Any state other than PURCHASED clears the pending entry stored under this id, if one
            // exists.
            if (state != PurchaseState.PURCHASED)
            {
                ConfirmPurchaseProcessed(transactionId);
            }
            else if (!pendingPurchases.ContainsKey(transactionId))
            {
                // A transaction is stored once; a repeat report only fires the event again.
                PendingPurchase pendingPurchase = new PendingPurchase(state, productId, receiptData, justRestore);
                pendingPurchases.Add(transactionId, pendingPurchase);
            }

            // Fire IAP callback
            #region Billing log

            PurchaseStateChangeData data = new Renrebex.TalkingFriends.Billing.PurchaseStateChangeData(
                                               transactionId,
                                               state,
                                               productId,
                                               quantity,
                                               time,
                                               developerPayload,
                                               justRestore,
                                               inApp);

            // Fired for every state that passes the checks above, including cancels and errors.
            EventBus.Instance.FireEvent(CommonEvents.BILLING_PURCHASE_STATE_CHANGE, data);
            #endregion
        }

        /// <summary>
        /// Immutable record of one purchase result, kept until it is confirmed or replayed.
        /// </summary>
        private class PendingPurchase
        {
            internal PendingPurchase(PurchaseState state, string id, ReceiptData receipt, bool justRestore)
            {
                PurchaseState = state;
                Id = id;
                Receipt = receipt;
                JustRestore = justRestore;
            }

            internal PurchaseState PurchaseState { get; private set; }
            internal string Id { get; private set; }
            internal ReceiptData Receipt { get; private set; }
            internal bool JustRestore { get; private set; }
        }
    }

    
    public static class PurchaseStateEx
    {
        /// <summary>
        /// Picks the enum member at the given position in Enum.GetValues order; a negative or
        /// too-large index yields CANCELED.
        /// </summary>
        public static PurchaseState ValueOf(this PurchaseState state, int index)
        {
            var values = Enum.GetValues(typeof(PurchaseState));
            if (index < 0 || index >= values.Length)
            {
                return PurchaseState.CANCELED;
            }
            else
            {
                return (PurchaseState)Enum.ToObject(typeof(PurchaseState), values.GetValue(index));
            }
        }
    }
}
