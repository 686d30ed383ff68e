/*
 * Wraps the Windows Runtime in-app store (CurrentApp). It loads product listings into StoreItems,
 * replays purchases that were never confirmed, runs purchases and reports fulfillment back to the
 * store. The public operations are async void, so callers get results only through the
 * OnBuyComplete, OnBuyFailed and OnStoreDataLoaded events. StartLoadingStoreData or
 * CheckAndRestoreUnfulfilledData should fill StoreItems before buying or confirming, because
 * receipt building and fulfillment look products up there. UserData must be assigned before
 * loading, since restoring and every completed purchase set its IsIAPUser flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.ApplicationModel.Store;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Store;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Log = Renrebex.WinUtils.Log;

namespace Renrebex.FunNetwork.Store
{
    public class StoreManager
    {
        #region logging
        readonly string TAG = "StoreManager";
        #endregion

        /// <summary>
        /// Each load replaces this list as a whole. GetReceiptData and ConfirmPurchaseProcessed
        /// read price, currency and product type from it.
        /// </summary>
        private List<StoreItem> StoreItems = new List<StoreItem>();

        public UserData UserData { get; set; }

        /// <summary>
        /// Captured during loading. It supplies CurrencyId for every item and the symbol removed by
        /// the invariant-culture price parse.
        /// </summary>
        private RegionInfo CurrentMarketRegionInfo;

        /// <summary>
        /// Set when StartLoadingStoreData begins and cleared only inside OnStoreDataLoadedEvent.
        /// While it is set, both load entry points return at once.
        /// </summary>
        private bool InitializationInProgress;

        public bool UsingDevelStore
        {
            get
            {
                return FunNetworkBuildConfig.IsDevel;
            }
        }

        public bool IsStoreAvailable
        {
            get 
            {
                // Reflects network reachability only, not a response from the store itself.
                return DeviceManager.Current.IsNetworkAvaliable;
            }
        }

        public event Action<StoreBuySuccessEventArgs> OnBuyComplete;

        public event Action<StoreBuyFailedEventArgs> OnBuyFailed;

        public event Action<StoreDataLoadedEventArgs> OnStoreDataLoaded;

        /* Load all data needed from store, restore unfulfilled purchases and
         * report the loaded items via event OnStoreDataLoaded.
         * If loading is already in progress, the call is ignored.
         */
        public async void StartLoadingStoreData()
        {
            // A second caller during a load is only logged and gets no event of its own. It must
            // wait for the OnStoreDataLoaded raised by the first call.
            if (InitializationInProgress)
            {
                Log.Logger.WarnT(TAG, "Initialization already in progress");
                return;
            }
            else
            {
                Log.Logger.DebugT(TAG, "Started Loading store data.");
                InitializationInProgress = true;
                // The field is assigned before restoring because GetReceiptData reads the
                // StoreItems field, not the list argument. A failed listing load yields an empty
                // or partial list, and the loaded event still fires with it.
                StoreItems = await LoadItemsDataFromStore();
                await RestoreUnfulfilledData(StoreItems);
                OnStoreDataLoadedEvent(new StoreDataLoadedEventArgs() { StoreItems = this.StoreItems});
            }

        }
        /* This method should be called at application startup to check whether
         * there are any items that should have been consumed , but weren't.
         * If there are such bought items , they will automatically get restored
         * via this method . If no items are "hanging" with status consumed , this
         * method has no effect.
         */
        public async void CheckAndRestoreUnfulfilledData()
        {
            // Unlike StartLoadingStoreData, this path neither sets the in-progress flag nor raises
            // OnStoreDataLoaded. Restored purchases surface only as OnBuyComplete events.
            if (InitializationInProgress)
            {
                return;
            }
            else
            {
                StoreItems = await LoadItemsDataFromStore();
                await RestoreUnfulfilledData(StoreItems);
            }

        }

        /* The product id you get from the product data */
        public async void StartBuying(string productId)
        {
            Log.Logger.DebugT(TAG, "Start buying: " + productId);
            try
            {

                // A product whose licence is already active is rejected before any store dialog,
                // and OnBuyFailed carries this message.
                if (CurrentApp.LicenseInformation.ProductLicenses.ContainsKey(productId) 
                    && CurrentApp.LicenseInformation.ProductLicenses[productId].IsActive)
                {
                    string message = "Trying to buy already active product";
                    Log.Logger.WarnT(TAG, message + " : " + productId);
                    OnBuyFailedEvent(new StoreBuyFailedEventArgs() {ProductId= productId, Message=message });
                    return;
                }
                PurchaseResults results = await CurrentApp.RequestProductPurchaseAsync(productId);
                // Any status other than Succeeded becomes an exception, so the single catch below
                // reports it. The status name ends up in the failure message.
                if(results.Status != ProductPurchaseStatus.Succeeded)
                {
                    throw new Exception("Purchasing failed with reason: " + results.Status);
                }
                // The purchase's own receipt XML is passed in, so no second receipt request is
                // made. A null result, such as for an id missing from StoreItems, is turned into a
                // failure.
                ReceiptData data = await GetReceiptData(productId, results.ReceiptXml);
                if (data != null)
                {
                    Log.Logger.DebugT(TAG, "Purchase ok: "+ data.ToString());
                    OnBuyCompleteEvent(new StoreBuySuccessEventArgs() { ReceiptData = data });
                }
                else 
                {
                    throw new Exception("No receipt data");
                }
            }
            catch (Exception e)
            {
                // Failures from the store call, the status check and the receipt lookup all end
                // here as an OnBuyFailed event instead of escaping the async void method.
                Log.Logger.ErrorT(TAG, e, "Exception while buying '{0}'", productId);
                string message = string.Format("Exception while buying: '{0}' - Reason: {1}", productId, e.Message);
                OnBuyFailedEvent(new StoreBuyFailedEventArgs() { ProductId=productId, Message=message });
            }            
        }

        public async void ConfirmPurchaseProcessed(string productId, Guid transactionId)
        {
            try
            {
                Log.Logger.DebugT(TAG, "Reporting product fulfillment for packet: " + productId);
                // First throws when the id is not in StoreItems, and the catch below logs that. A
                // durable is recorded locally as a true flag keyed by its product id and is never
                // reported to the store. A consumable is reported with its transaction id so the
                // store stops listing it as unfulfilled.
                if (StoreItems.Where(item => item.Id == productId).First().ProductType == ProductType.Durable)
                {
                    Log.Logger.DebugT(TAG, "Saving durable product to settings data: " + productId);
                    var packetData = new IsolatedStorageProperty<bool>(productId, false);
                    // Save to Settings data
                    packetData.Value = true;
                    return; //Durable packets don't need to be fullfilled.
                }
                await CurrentApp.ReportConsumableFulfillmentAsync(productId, transactionId);
            } catch(Exception e) {
             	// Most likely already fulfilled             
                Log.Logger.ErrorT(TAG, e, "Unable to fulfill ConfirmPurchaseProcessed");
            }
        }

        /// <summary>
        /// Derives the transaction id from receipt XML. An unparsable receipt still yields data
        /// whose TransactionId is Guid.Empty, and that value is passed on.
        /// </summary>
        public async void ConfirmPurchaseProcessed(string productId, string receiptXml)
        {
            var data = await GetReceiptData(productId, receiptXml);
            if (data != null)
            {
                // This call is not awaited because the Guid overload is async void, so this method
                // can finish before fulfillment does.
                ConfirmPurchaseProcessed(productId, data.TransactionId);
            }
        }

        private async Task<List<StoreItem>> LoadItemsDataFromStore()
        {
            List<StoreItem> storeItems = new List<StoreItem>();

            try
            {
                var products = await CurrentApp.LoadListingInformationAsync();

                Log.Logger.DebugT(TAG, "Listing information: [Name: {0}, Description: {1}, FormattedPrice: {2}]", products.Name, products.Description, products.FormattedPrice);

                CurrentMarketRegionInfo = System.Globalization.RegionInfo.CurrentRegion;
         
                // Licences are looked up by the same key as the listing. An exception anywhere
                // stops the loop, and the items added so far are still returned.
                foreach (var product in products.ProductListings.Keys)
                {
                    var pl = products.ProductListings[product];
                    StoreItem item = new StoreItem() 
                    { 
                        Id=product, 
                        FormattedPrice = pl.FormattedPrice, 
                        Price = ParseProductPrice(pl.FormattedPrice, false), 
                        CurrencyId = this.CurrentMarketRegionInfo.ISOCurrencySymbol, 
                        IsActive= CurrentApp.LicenseInformation.ProductLicenses[product].IsActive, 
                        ProductType = pl.ProductType
                    };
                    storeItems.Add(item);
                    Log.Logger.DebugT(TAG, "Store item: {0}", item);

                }  
                
            }
            catch (Exception e)
            {
                Log.Logger.ErrorT(TAG, string.Format("Error while loading store data: {0}", e.Message));
            }
            return storeItems;
        }

        /// <summary>
        /// Only the current-culture branch is called in this class. With NumberStyles.Currency, a
        /// listing such as "$1.99" parses to 1.99 under a US English culture. The invariant branch
        /// removes the region's currency symbol first. Any parse failure is logged and yields 0, so
        /// a zero price can mean free or unparsable.
        /// </summary>
        private decimal ParseProductPrice(string priceS, bool useInvariantCulture)
        {
            try
            {
                if (useInvariantCulture)
                {
                    string symbol = this.CurrentMarketRegionInfo.CurrencySymbol;
                    priceS = priceS.Replace(symbol, null);
                    return decimal.Parse(priceS, CultureInfo.InvariantCulture);
                }
                else
                {
                    return decimal.Parse(priceS, NumberStyles.Currency);
                }
            }
            catch
            {
                Log.Logger.ErrorT(TAG, "Error parsing product price: " + priceS);
                return (decimal)0;
            }
        }

        /// <summary>
        /// Runs two passes. The first replays active durables that local settings do not yet hold
        /// as OnBuyComplete, so the app can grant them again. The second replays the same way every
        /// consumable the store still lists as unfulfilled.
        /// </summary>
        private async Task RestoreUnfulfilledData(List<StoreItem> storeItems)
        {
            foreach (var item in storeItems)
            {
                // The store's active licence for a durable, flagged on an earlier start or not,
                // makes the user an IAP user again.
                if (item.IsActive && item.ProductType == ProductType.Durable)
                {
                    UserData.IsIAPUser = true;
                }
                // Skips inactive items, non-durables, and durables whose id the local settings
                // already contain.
                if (!item.IsActive || item.ProductType != ProductType.Durable || StorageManager.Current.LocalSettings.Values.Contains(item.Id))
                {
                    continue;
                }
                // Restore customer data
                var data = await GetReceiptData(item.Id);
                if (data != null)
                {
                    OnBuyCompleteEvent(new StoreBuySuccessEventArgs() { ReceiptData = data });
                }
            }

            // Check if we have anything unfulfilled (they are expected to be, but all the same)
            try
            {

                // Errors here are logged and swallowed. A store failure at this point leaves
                // durables replayed but no consumables.
                var unfulfilledConsumables = await CurrentApp.GetUnfulfilledConsumablesAsync();
                foreach (var item in unfulfilledConsumables)
                {

                    // Passing null makes GetReceiptData fetch the receipt from the store.
                    var data = await GetReceiptData(item.ProductId, null);
                    if (data != null)
                    {
                        this.OnBuyCompleteEvent(new StoreBuySuccessEventArgs() { ReceiptData = data });
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Unable to get unfulfilled consumable data from store: " + e.Message;
                Log.Logger.ErrorT(TAG, message);
            }
        }

        /// <summary>
        /// Reads the Id attribute of the root's first child element as a Guid. Malformed XML, a
        /// missing element or attribute, or a non-Guid value all return Guid.Empty.
        /// </summary>
        private Guid ParseTransactionId(string receiptXml)
        {
            try
            {

                var doc = XDocument.Parse(receiptXml);
                var receipt = doc.Root.Elements().FirstOrDefault();
                return new Guid( receipt.Attribute("Id").Value);
            }
            catch (Exception e)
            {
                Log.Logger.ErrorT(TAG, e, "Unable to retreive TransactionId from product receipt: [{0}]", new object[] { receiptXml });
                return System.Guid.Empty;
            }
        }

        // Retreives data for procuct from ProductReceiptXML
        // ReceiptData gets populated with values only if purchase was succesfull and we successfully get ReceiptData.
        private async Task<ReceiptData> GetReceiptData(string itemId, string receiptXml = null)
        {
            try
            {
                if (receiptXml == null)
                {
                    receiptXml = await CurrentApp.GetProductReceiptAsync(itemId);
                }
                // The product must be in the loaded StoreItems. Otherwise First throws, and the
                // catch turns that into null. Price and currency come from the listing, not from
                // the receipt.
                var item = StoreItems.Where(x => x.Id == itemId).First();
                var data = new ReceiptData();
                data.ProductId = itemId;
                data.TransactionId = ParseTransactionId(receiptXml);
                data.Price = item.Price;
                data.CurrencyId = item.CurrencyId;
                data.ReceiptXml = receiptXml;
                return data;
            }
            catch(Exception e)
            {
                Log.Logger.ErrorT(TAG, e, "Unable to retreive receipt from GetProductReceiptAsync({0})", new object[] { itemId });

                return null;
            }
        }



        private void OnBuyCompleteEvent(StoreBuySuccessEventArgs args)
        {
            // The flag is set before handlers run, so subscribers already see the user marked as
            // an IAP user.
            UserData.IsIAPUser = true;
            // Copying the delegate keeps the null check and the call on the same handler list even
            // if subscribers change in between.
            var handler = OnBuyComplete;
            if (handler != null)
                handler(args);
        }

        private void OnBuyFailedEvent(StoreBuyFailedEventArgs args)
        {
            var handler = OnBuyFailed;
            if (handler != null)
                handler(args);
        }

        private void OnStoreDataLoadedEvent(StoreDataLoadedEventArgs args)
        {
            // The flag is cleared before handlers run, so a handler may start a new load.
            InitializationInProgress = false;
            var handler = OnStoreDataLoaded;
            if (handler != null)
                handler(args);
        }
    }
}
