/*
 * Tracks the add-on catalogue and categories and moves each add-on through buying, installing,
 * enabling, disabling, selling and deletion. A lazily created singleton is first wired to the
 * store inventory, a downloader, the VCA manager and the purchase manager. SetupAddOns then feeds
 * it JSON: the first usable call builds the catalogue and later calls merge changes into it. The
 * manager counts as ready again only after the downloader raises Initialized. Bought and enabled
 * add-ons are kept in lists, and enabled ids are saved to storage and restored on the next build.
 * State changes go out on the event bus as lists of AddOnChangeEvent, and in-app purchase results
 * come back in as event -202.
 */
namespace Renrebex.TalkingFriends.Addons {
    using Events;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Utils = Renrebex.WinUtils.Utils;
    using VirtualCurrency;
    using Renrebex.Core;
    using Renrebex.FunNetwork;
    using Renrebex.TalkingFriends.Billing;
    using Renrebex.TalkingFriends.Localization;
    using Renrebex.Utils;
    using Renrebex.WinUtils.Log;
    using Renrebex.XAML;

    /// <summary>
    /// Listens on the event bus for purchase-state event -202, registered in Initialize and handled
    /// in OnEvent.
    /// </summary>
    public class AddOnManager : IEventListener {
        private const string TAG = "AddOnManager";
        private static AddOnManager instance;
        /// <summary>
        /// Ordered ids of enabled add-ons. SaveEnabledAddOns writes them and Init reads them back,
        /// dropping ids that are no longer in the catalogue.
        /// </summary>
        private static readonly JSONStorageProperty<List<string>> enabledAddonsStorage = new JSONStorageProperty<List<string>>("enabledAddons");
        /// <summary>
        /// Set to false at the start of SetupAddOns and to true when the downloader raises
        /// Initialized. Both writes are under lock(this).
        /// </summary>
        private bool initialized;
        private IPurchaseManager purchaseManager;
        private VcaManager vcaManager;
        private AddOnDownloader addOnDownloader;
        private AddOnImageDownloader addOnImageDownloader;
        private StoreInventory storeInventory;
        /// <summary>
        /// Non-consumable add-ons owned through VCA stock or bought here. Each is also linked to
        /// the My Items category.
        /// </summary>
        private List<AddOn> boughtAddOns;
        /// <summary>
        /// Order matters: DisableTooManyAddOns disables from the front, so the entries enabled
        /// earliest go first.
        /// </summary>
        private List<AddOn> enabledAddOns;
        /// <summary>
        /// Only read by GetEnabledAddons when temporary add-ons are requested.
        /// </summary>
        private List<AddOn> temporaryEnabledAddOns;
        private IDictionary<string, AddOnCategory> addOnCategories;
        private IDictionary<string, AddOn> addOns;
        private AddOnCategory myItemsCategory;
        private string buyingItemId;

        private static object instanceLock = new object();
        /// <summary>
        /// Returns null whenever AppConfiguration.HasAddons is false, so callers must null-check.
        /// Double-checked locking builds the manager once, and it is stored in the static field
        /// only after Initialize has run.
        /// </summary>
        public static AddOnManager Instance {
            get {
                // This Singleton should be used only if Add-on is active
                if (!AppConfiguration.HasAddons) {
                    return null;
                }
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            var manager = new AddOnManager();
                            // The downloader gets a reference to this manager before the manager
                            // is published as the singleton.
                            manager.Initialize(
                                StoreInventory.Instance, 
                                new AddOnDownloader(StoreInventory.Instance, manager),
                                GoldCoinsPurchaseHelper.Instance.VcaManager,
                                GoldCoinsPurchaseHelper.Instance.PurchaseManager
                            );
                            instance = manager;
                            
                        }
                    }
                }
                return instance;
            }
        }

        private IPurchaseManager PurchaseManager
        {
            get;
            set;
        }

        public AddOnDownloader AddOnDownloader {
            get {
                return addOnDownloader;
            }
        }

        public AddOnImageDownloader AddOnImageDownloader {
            get {
                return addOnImageDownloader;
            }
        }

        /// <summary>
        /// A replaced inventory is what SetupAddOns checks for readiness and what
        /// DisableTooManyAddOns reads the limit from.
        /// </summary>
        public StoreInventory StoreInventory {
            get {
                return storeInventory;
            }
            set {
                storeInventory = value;
            }
        }

        // The AddOnManager is ready when it's initialized and has all catgories and add-ons setup
        public bool IsReady {
            get {
                // Stays false after the catalogue is built until the downloader's Initialized
                // event fires. It is also false when Init rejected the data.
                return initialized && addOnCategories != null && addOns != null;
            }
        }

        public AddOn GetAddOn(string addOnId) {
            // Needs the catalogue to exist (set by Init). For an id it does not know, it returns
            // null.
            if (addOns.ContainsKey(addOnId)) {
                return addOns[addOnId];
            }
        	
            return null;
        }

        internal IReadOnlyDictionary<string, AddOnCategory> GetAddOnCategories() {
            // Hands back the live dictionary, so callers see add-ons added later by Merge. It is
            // null before Init, and the cast succeeds only if the concrete dictionary type also
            // implements IReadOnlyDictionary.
            return (IReadOnlyDictionary<string, AddOnCategory>)addOnCategories;
        }

        public IReadOnlyDictionary<string, AddOn> GetAllAddOns() {
            return (IReadOnlyDictionary<string, AddOn>)addOns;
        }

        /// <summary>
        /// Without the flag it returns the live enabled list, which later enable and disable calls
        /// change. With the flag it returns a new list: enabled add-ons first, then temporary ones.
        /// </summary>
        public IReadOnlyList<AddOn> GetEnabledAddons(bool includeTemporaryAddons = false) {
    	    if(includeTemporaryAddons) {
                List<AddOn> list = new List<AddOn>();
                list.AddRange(enabledAddOns);
                list.AddRange(temporaryEnabledAddOns);
                return list;
            }

            return enabledAddOns;
        }

        /// <summary>
        /// Every tracking list starts empty, so calling this again would forget bought and enabled
        /// add-ons. This only wires dependencies; the catalogue itself comes from SetupAddOns.
        /// </summary>
        public void Initialize(StoreInventory storeInventory, AddOnDownloader addOnDownloader, VcaManager vcaManager, IPurchaseManager purchaseManager) {
            Utils.Assert.NotNull(purchaseManager, "purchaseManager must not be null");
            Utils.Assert.NotNull(vcaManager, "vcaManager must not be null");
            Utils.Assert.NotNull(addOnDownloader, "addOnDownloader must not be null");
            Utils.Assert.NotNull(storeInventory, "storeInventory must not be null");
            boughtAddOns = new List<AddOn>();
            enabledAddOns = new List<AddOn>();
            temporaryEnabledAddOns = new List<AddOn>();
            this.storeInventory = storeInventory;
            this.addOnDownloader = addOnDownloader;
            this.vcaManager = vcaManager;
            this.purchaseManager = purchaseManager;
            this.addOnImageDownloader = new AddOnImageDownloader(storeInventory);
            // Subscribes to purchase-state event -202 so in-app purchase results reach OnEvent.
            EventBus.Instance.AddListener(-202, this);
        }

        public void SetupAddOns(JObject json) {
            // If the inventory is missing or not ready, the call is dropped with no retry here.
            if (storeInventory == null || !storeInventory.IsReady) {
                return;
            }
            lock (this)
            {
                // Clearing the flag first keeps IsReady false while the catalogue is rebuilt or
                // merged.
                initialized = false;
            }
            /// Unmarshall JSON data
            var addOnCatMap = AddOnUnmarshaller.UnmarshallCategories(json);
            var addOnMap = AddOnUnmarshaller.UnmarshallAddOns(json, addOnCatMap);

            // Because there is a chance that new add-on data is received after the game is already started
            // check if it's the first time (first phase) we are initializing the AddOnManager
            if (addOnCategories == null || addOns == null) {
                Init(json, addOnCatMap, addOnMap);
            }

            // Merge changes to an existing Add-on Store
            else {
                Merge(json, addOnCatMap, addOnMap);
            }
            // Removing the handler before adding it means repeated SetupAddOns calls never stack
            // more than one subscription.
            addOnDownloader.Initialized -= AddOnDownloader_Initialized;
            addOnDownloader.Initialized += AddOnDownloader_Initialized;
            // Readiness is restored only when this downloader step raises Initialized.
            addOnDownloader.InitDownloaderServiceWithNewAddOnDataReceived();
        }

        void AddOnDownloader_Initialized(object sender, EventArgs e)
        {
            // The handler unsubscribes itself, so it runs once per SetupAddOns call.
            addOnDownloader.Initialized -= AddOnDownloader_Initialized;
            lock (this)
            {
                initialized = true;
            }
        }

        /// <summary>
        /// Initialize AddOnManager when the game if first started.
        /// </summary>
        /// <param name="json">JSON with new Add-on data to use for initialization.</param>
        /// <param name="addOnCatMap">Unmarshalled Add-on Categories.</param>
        /// <param name="addOnMap">Unmarshalled Add-ons.</param>
        private void Init(JObject json, IDictionary<String, AddOnCategory> addOnCatMap, IDictionary<String, AddOn> addOnMap) {
            // On rejected data addOnCategories stays null, so the next SetupAddOns call tries Init
            // again instead of Merge. The data must contain the My Items category.
            if (addOnCatMap == null || addOnMap == null || addOnCatMap.Count == 0 || addOnMap.Count == 0 || !addOnCatMap.ContainsKey(AddOnCategory.MY_ITEMS_CATEGORY_ID)) {
                return;
            }

            Logger.DebugT(TAG, "Initializing add-ons...");
            var withdrawns = AddOnUnmarshaller.UnmarshallWithdrawns(json);
            addOnCategories = addOnCatMap;
            addOns = addOnMap;

            myItemsCategory = addOnCategories[AddOnCategory.MY_ITEMS_CATEGORY_ID];
            Utils.Assert.NotNull(myItemsCategory, "No My items category");

            // Every category is handed to the image downloader, which checks whether its image is
            // needed.
            foreach (var cat in addOnCategories.Values) {
                addOnImageDownloader.CheckAndDownload(cat);
            }
            // VCA stock lists the ids owned through virtual currency. Ids not in the catalogue are
            // skipped.
            var stock = vcaManager.AddOnStock;
            Utils.Assert.NotNull(stock, "stock must not be null. VcaManager must be initialized by calling Setup before this");

            foreach (var id in stock) {
                AddOn addOn = null;
                addOns.TryGetValue(id, out addOn);

                // Remember the bought Add-on and associate it with the "My Items" category
                if (addOn != null) {
                    boughtAddOns.Add(addOn);
                    addOn.CategoryMap.Add(AddOnCategory.MY_ITEMS_CATEGORY_ID, myItemsCategory);
                }
            }

            // Restore a list of enabled Add-ons
            if (enabledAddonsStorage.Exists && enabledAddonsStorage.Value != null) {
                var enabled = enabledAddonsStorage.Value;
                foreach (var id in enabled) {
                    AddOn enAddOn = null;
                    addOns.TryGetValue(id, out enAddOn);
                    if (enAddOn != null) {
                        enabledAddOns.Add(enAddOn);
                    }
                }
            }
            var boughtIapIds = purchaseManager.GetBoughtIapIds();
            List<AddOn> installedAddOns = new List<AddOn>();
            foreach (AddOn addOn in addOns.Values) {
                // An add-on counts as owned if its IAP id was bought through the purchase manager
                // or it is in VCA stock.
                bool bought = boughtIapIds != null && addOn.IapId != null && boughtIapIds.Contains(addOn.IapId);
                bool shouldCheckInstallation = bought || boughtAddOns.Contains(addOn);
                bool isWithdrawn = withdrawns != null && withdrawns.Contains(addOn.Id);

                // A withdrawn add-on is skipped entirely: its state is left alone and it is not
                // queued for images. Only an owned one is reset to NOT_BOUGHT, removed from the
                // lists and My Items, and refunded through the VCA at full price.
                if (isWithdrawn) {
                    // Sell (withdraw) Add-ons that are bought, but removed from the dictionary
                    if (shouldCheckInstallation) {
                        addOn.State = AddOnState.NOT_BOUGHT;
                        boughtAddOns.Remove(addOn);
                        enabledAddOns.Remove(addOn);
                        addOn.CategoryMap.Remove(AddOnCategory.MY_ITEMS_CATEGORY_ID);
                        vcaManager.WithdrawAddOnAtFullPrice(addOn);
                        Logger.InfoT(TAG, "Add-on " + addOn.Id + " withdrawn");
                    }
                } else {
                    if (shouldCheckInstallation) {
                        // Determine the state of a bought Add-on
                        var installState = IsAddOnInstalled(addOn);
                        // Example: an installed add-on whose id was restored into enabledAddOns
                        // becomes ENABLED and loads its frame data. An installed add-on not in
                        // that list becomes READY. An updatable or missing install is removed from
                        // the enabled list.
                        switch (installState) {
                            case AddonInfoState.Installed:
                                var isEnabled = enabledAddOns.Contains(addOn);
                                addOn.State = isEnabled ? AddOnState.ENABLED : AddOnState.READY;
                                if (addOn.State == AddOnState.ENABLED) {
                                    addOn.LoadFrameData();
                                }
                                break;
                            case AddonInfoState.InstalledButUpdatable:
                                addOn.State = AddOnState.TO_UPDATE;
                                if (enabledAddOns.Remove(addOn)) {
                                    Logger.DebugT(TAG, "Add-on " + addOn.Id + " must be updated; disabled");
                                }
                                break;
                            case AddonInfoState.NotInstalled:
                                addOn.State = AddOnState.BOUGHT_NOT_INSTALLED;
                                if (enabledAddOns.Remove(addOn)) {
                                    Logger.DebugT(TAG, "Add-on " + addOn.Id + " not installed anymore; disabled");
                                }
                                break;
                            default:
                                // An install state outside the three known values aborts the whole
                                // initialization.
                                throw new InvalidOperationException("Unkown install state " + installState + " of add-on " + addOn);
                        }
                    } else {
                        // Other Add-ons are really not bought
                        addOn.State = AddOnState.NOT_BOUGHT;
                        bool removed = enabledAddOns.Remove(addOn);
                        if (removed) {
                            Logger.DebugT(TAG, "Add-on " + addOn.Id + " not bought anymore; disabled");
                        }
                    }
                    // Every non-withdrawn add-on, owned or not, is queued for image checks.
                    installedAddOns.Add(addOn);
                }
            }
            if (installedAddOns.Count > 0) {
                addOnImageDownloader.CheckAndDownload(installedAddOns);
            }
            installedAddOns = null;
            Logger.DebugT(TAG, "Got " + boughtAddOns.Count + " bought add-ons");

            Logger.DebugT(TAG, "Got " + enabledAddOns.Count + " enabled add-ons");
            // The change list returned here is discarded, so no event is fired for these disables
            // during Init. The trimmed enabled list is then saved.
            DisableTooManyAddOns();
            SaveEnabledAddOns();
            Logger.DebugT(TAG, "Add-ons initialized");
        }

        /// <summary>
        /// Merge changes to an existing Add-on Store. There has to already be some Add-on data
        /// in the system.
        /// </summary>
        /// <param name="json">JSON with new Add-on data to use for merging changes.</param>
        /// <param name="addOnCatMap">Unmarshalled Add-on Categories.</param>
        /// <param name="addOnMap">Unmarshalled Add-ons.</param>
        private void Merge(JObject json, IDictionary<String, AddOnCategory> addOnCatMap, IDictionary<String, AddOn> addOnMap) {
            // Unlike Init, this does not require My Items. The category map is used only in this
            // emptiness check; existing categories are kept as they are.
            if (addOnCatMap == null || addOnMap == null || addOnCatMap.Count == 0 || addOnMap.Count == 0) {
                return;
            }

            // We don't care about withdrawn Add-ons that much while merging
            // since they will be invalidated the next time we reinitialize the AddOnManager

            Logger.DebugT(TAG, "Merging add-ons");

            // Merge Add-ons
            var newAddOns = new List<AddOn>();
            // Only collects disables from DisableTooManyAddOns, which matters if the inventory's
            // limit has shrunk.
            var addOnStateChanges = new List<AddOnChangeEvent>();
            // Unknown ids are added as NOT_BOUGHT and announced one by one with ADDONS_ADDED. For
            // known non-consumables only description, prices and the two discounts are copied.
            // Add-ons absent from the new data stay in the catalogue.
            foreach (var newAddOn in addOnMap.Values) {
                AddOn existingAddOn = null;
                addOns.TryGetValue(newAddOn.Id, out existingAddOn);

                if (existingAddOn == null) {
                    // This is a brand new Add-on
                    newAddOn.State = AddOnState.NOT_BOUGHT;
                    addOns.Add(newAddOn.Id, newAddOn);
                    newAddOns.Add(newAddOn);
                    Logger.DebugT(TAG, "New add-on " + newAddOn.Id + " added");
                    EventBus.Instance.FireEvent(CommonEvents.ADDONS_ADDED, newAddOn);
                } else {
                    // We don't remerge data for consumable Add-ons
                    if (!existingAddOn.IsConsumable) {
                        if (existingAddOn.Description != newAddOn.Description) {
                            existingAddOn.Description = newAddOn.Description;
                        }
                        if (existingAddOn.Price != newAddOn.Price) {
                            existingAddOn.Price = newAddOn.Price;
                        }
                        if (existingAddOn.IapPrice != newAddOn.IapPrice) {
                            existingAddOn.IapPrice = newAddOn.IapPrice;
                        }
                        if (existingAddOn.ReturnDiscount != newAddOn.ReturnDiscount) {
                            existingAddOn.ReturnDiscount = newAddOn.ReturnDiscount;
                        }
                        if (existingAddOn.BuyAgainDiscount != newAddOn.BuyAgainDiscount) {
                            existingAddOn.BuyAgainDiscount = newAddOn.BuyAgainDiscount;
                        }
                    }
                }
            }
            if (newAddOns.Count > 0) {
                addOnImageDownloader.CheckAndDownload(newAddOns);
            }
            newAddOns = null;

            // Withdrawal of Add-ons will nicely be handled by re-initializing
            // the whole AddOnManager after the data from the server (and VCA) arrives.
            // Take some precautions though...
            addOnStateChanges.AddRange(DisableTooManyAddOns());
            // The list is saved and ADDONS_CHANGED is fired only when something was actually
            // disabled.
            if (addOnStateChanges.Count > 0) {
                SaveEnabledAddOns();
                EventBus.Instance.FireEvent(CommonEvents.ADDONS_CHANGED, addOnStateChanges);
            }
        }

        /// <summary>
        /// Ids are written in enabled-list order, and that order decides which add-ons
        /// DisableTooManyAddOns drops first after a restore.
        /// </summary>
        public void SaveEnabledAddOns() {
            List<String> enabledAddonIds = new List<String>();
            foreach (var enabledAddOn in enabledAddOns) {
                enabledAddonIds.Add(enabledAddOn.Id);
            }
            enabledAddonsStorage.Value = enabledAddonIds;
        }

        public void OnEvent(int eventId, object eventData) {
            switch (eventId) {
                // The event data is cast to PurchaseStateChangeData and matched to an add-on by
                // IAP id. Unknown ids and purchase states other than PURCHASED, CANCELED and ERROR
                // are ignored.
                case -202:
                    var psChange = (PurchaseStateChangeData)eventData;
                    var addOn = FindAddOnByIapId(psChange.ItemId);
                    if (addOn == null) {
                        return;
                    }
                    switch (psChange.PurchaseState) {
                        case PurchaseState.PURCHASED:
                            OnAddOnPurchaseConfirmed(addOn);
                            break;
                        case PurchaseState.CANCELED:
                        case PurchaseState.ERROR:
                            OnAddOnPurchaseCanceled(addOn);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Buy a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to buy.</param>
        public void BuyAddOn(AddOn addOn) {
            var consumable = addOn.IsConsumable;

            // The state must be NOT_BOUGHT otherwise an unexpected situation encountered
            Utils.Assert.State(!addOn.State.IsBought(), "Add-on is already bought: " + addOn);
            
            // Non consumable items, can be installed, prevent multiple installations.
            if (!consumable && !CanInstall(addOn)) {
                return;
            }

            var prevState = addOn.State;
            // Determine the state of the Add-on
            var installState = IsAddOnInstalled(addOn);
            // No default case here: an unknown install state leaves the state unchanged, but the
            // purchase still goes ahead.
            switch (installState) {
                case AddonInfoState.Installed:
                    addOn.State = AddOnState.READY;
                    break;
                case AddonInfoState.InstalledButUpdatable:
                    addOn.State = AddOnState.TO_UPDATE;
                    break;
                case AddonInfoState.NotInstalled:
                    addOn.State = AddOnState.BOUGHT_NOT_INSTALLED;
                    break;
            }
            // No consumable Add-ons are remembered in "My Items"
            if (!consumable) {
                boughtAddOns.Add(addOn);
                addOn.CategoryMap.Add(AddOnCategory.MY_ITEMS_CATEGORY_ID, myItemsCategory);
            }
            // Make purchase; consumables will update their remaining item counts in VCA
            vcaManager.BuyAddOnAtFullPrice(addOn);

            Logger.DebugT(TAG, "Add-on " + addOn.Id + " bought; consumable=" + consumable + "; installed=" + installState);
            AnalyticsLogger.LogEvent("AddonBuy", "addon", addOn.Id);
            FireAddOnStateChangeEvent(addOn, prevState);
        }

        /// <summary>
        /// Sell a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to sell.</param>
        internal void SellAddOn(AddOn addOn) {
            // Nothing happens for an add-on that is not bought or is still installing.
            var currentState = addOn.State;

            // Check if the Add-on is already sold
            if (!currentState.IsBought() || currentState.IsInstalling()) {
                return;
            }

            // Add-on must not be enabled
            if (currentState == AddOnState.ENABLED) {
                // The disable step saves the enabled list but fires no event of its own. The
                // single event at the end carries the pre-sale state.
                DisableAddOnInternal(addOn);
            }

            // Recycle the Add-on
            addOn.State = AddOnState.NOT_BOUGHT;
            boughtAddOns.Remove(addOn);
            // Consumables are not remembered in "My Items"
            addOn.CategoryMap.Remove(AddOnCategory.MY_ITEMS_CATEGORY_ID);
            vcaManager.SellAddOnAtDiscountPrice(addOn);

            Logger.DebugT(TAG, "Add-on " + addOn.Id + " sold");
            AnalyticsLogger.LogEvent("AddonRecycle", "addon", addOn.Id);
            FireAddOnStateChangeEvent(addOn, currentState);
        }

        /// <summary>
        /// Determines if a given add-on is installed.
        /// </summary>
        /// <param name="addon">Add-on to check.</param>
        /// <returns>Install state (<see cref="AddonInfoState"/>) of the add-on.</returns>
        internal static AddonInfoState IsAddOnInstalled(AddOn addon) {
            // Just reads the add-on's own AddonInfoState. Callers map it to an AddOnState.
            return addon.AddonInfoState;
        }

        /// <summary>
        /// Enable a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to enable.</param>
        /// <returns></returns>
        public List<AddOnChangeEvent> EnableAddOn(AddOn addOn) {
            // The public overload always disables conflicting add-ons first.
            return EnableAddOn(addOn, true);
        }
        private List<AddOnChangeEvent> EnableAddOn(AddOn addOn, bool disableConflictingAddons) {
            var oldState = addOn.State;
            // Check if the Add-on can be enabled
            if (oldState != AddOnState.READY) {
                return new List<AddOnChangeEvent>();
            }

            List<AddOnChangeEvent> addOnStateChanges = null;
            // Disable Add-ons that conflict with the new Add-on
            if (disableConflictingAddons) {
                addOnStateChanges = DisableConflictAddOns(addOn);
            } else {
                addOnStateChanges = new List<AddOnChangeEvent>();
            }

            addOn.LoadFrameData();
            addOn.State = AddOnState.ENABLED;
            // The new add-on is appended last, so trimming removes older entries first. Example:
            // with a limit of 2, enabled [A,B] and C enabled with no conflicts, the list becomes
            // [A,B,C] and then A is disabled, leaving [B,C]. With a limit of 0 or less, all of
            // them, C included, are disabled.
            enabledAddOns.Add(addOn);

            // Disable Add-ons that exceed the cumulative enabled number
            addOnStateChanges.AddRange(DisableTooManyAddOns());
            SaveEnabledAddOns();

            Logger.DebugT(TAG, "Add-on " + addOn.Id + " enabled");

            var allchanges = new List<AddOnChangeEvent>(addOnStateChanges.Count + 1);
            allchanges.AddRange(addOnStateChanges);
            AddOnChangeEvent change = new AddOnChangeEvent(addOn, oldState);
            // The fired event lists the newly enabled add-on first, followed by the disables. The
            // returned list holds only the disables.
            allchanges.Insert(0, change);
            EventBus.Instance.FireEvent(CommonEvents.ADDONS_CHANGED, allchanges);

            return addOnStateChanges;
        }

        /// <summary>
        /// Disable the Add-ons that conflict with <c>addOn</c>.
        /// </summary>
        /// <param name="addOn">Add-on with which to check for confict.</param>
        /// <returns></returns>
        private List<AddOnChangeEvent> DisableConflictAddOns(AddOn addOn) {
            List<AddOnChangeEvent> addOnStateChanges = new List<AddOnChangeEvent>();

            var toRemove = new List<AddOn>();
            foreach (var enAddOn in enabledAddOns) {
                var oldState = enAddOn.State;
                foreach (var conflictClass in enAddOn.ConflictClasses) {
                    if (addOn.ConflictClasses.Contains(conflictClass)) {
                        enAddOn.State = AddOnState.READY;
                        toRemove.Add(enAddOn);
                        Logger.DebugT(TAG, "Add-on " + enAddOn.Id + " disabled due to conflict with " + addOn.Id);
                        AddOnChangeEvent change = new AddOnChangeEvent(enAddOn, oldState);
                        addOnStateChanges.Add(change);

                        // This Add-on conflicts with the one that is about to be enabled;
                        // we don't have to check for other conflicts
                        break;
                    }
                }
            }
            // Removal is deferred until after the loop, because changing enabledAddOns while
            // iterating it would throw.
            foreach (var disAddOn in toRemove) {
                enabledAddOns.Remove(disAddOn);
            }

            return addOnStateChanges;
        }

        /// <summary>
        /// Disable a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to disable.</param>
        public void DisableAddOn(AddOn addOn) {
            // Sets READY and drops the add-on from the enabled list whatever its prior state, then
            // fires one event with that prior state.
            var oldState = addOn.State;
            DisableAddOnInternal(addOn);
            FireAddOnStateChangeEvent(addOn, oldState);
        }

        private void DisableAddOnInternal(AddOn addOn) {
            addOn.State = AddOnState.READY;
            enabledAddOns.Remove(addOn);
            // Saves after every single disable, so the storage matches the list.
            SaveEnabledAddOns();
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " disabled");
        }

        /// <summary>
        /// Disable Add-ons that exceed the limit of how many Add-ons can be enabled.
        /// The maximal number of enabled Add-ons is determined by <c>storeInventory.AddOnNumberLimit</c>.
        /// If maximal number is exceeded, first Add-ons in the list are disabled.
        /// </summary>
        /// <returns></returns>
        private List<AddOnChangeEvent> DisableTooManyAddOns() {
            // Example: a limit of 3 with 5 enabled gives exceededEnabled 2, so the first two
            // entries are disabled. A limit of 0 or less disables every enabled add-on.
            var allowedEnabled = storeInventory.AddOnNumberLimit;
            var exceededEnabled = enabledAddOns.Count - allowedEnabled;

            if (allowedEnabled <= 0) {
                exceededEnabled = enabledAddOns.Count;
            }
            if (exceededEnabled <= 0) {
                return new List<AddOnChangeEvent>();
            }
            Logger.DebugT(TAG, "Disabling " + exceededEnabled + " too many add-ons (max=" + allowedEnabled + ")");

            var addOnStateChanges = new List<AddOnChangeEvent>(exceededEnabled);
            for (var i = 0; i < exceededEnabled; i++) {
                var disAddOn = enabledAddOns[0];
                enabledAddOns.RemoveAt(0);
                var oldState = disAddOn.State;
                // Every popped entry is expected to be ENABLED. The assertion checks the list and
                // the states have not drifted apart.
                Utils.Assert.State(oldState == AddOnState.ENABLED, "Add-on is NOT enabled: " + disAddOn);
                disAddOn.State = AddOnState.READY;
                Logger.DebugT(TAG, "Add-on " + disAddOn.Id + " disabled due to max number limit: " + allowedEnabled);
                AddOnChangeEvent change = new AddOnChangeEvent(disAddOn, oldState);
                addOnStateChanges.Add(change);
            }
            return addOnStateChanges;
        }

        /// <summary>
        /// Checks that the Add-on is not being deleted at the moment.
        /// </summary>
        private bool CanInstall(AddOn addOn)
        {
            // The set is also the lock shared with the background task in DeleteAddOn.
            lock (deleteInProgress)
            {
                if (deleteInProgress.Contains(addOn.Id))
                {
                    // The dialog call is not awaited. The state reset is posted through PostEvent
                    // instead of FireEvent.
                    SystemDialog.ShowAsync("", LocalizationManager.RecycleInProgress, new[] { LocalizationManager.Ok });
                    var prevState = addOn.State;
                    addOn.State = AddOnState.NOT_BOUGHT;
                    FireAddOnStateChangeEvent(addOn, prevState, true);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Holds ids whose files are being deleted on a background task. It also serves as the lock
        /// object for every access to it.
        /// </summary>
        private ISet<string> deleteInProgress = new HashSet<string>();
        /// <summary>
        /// Install a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to install.</param>
        public void InstallAddOn(AddOn addOn) {
            // Announces PENDING_INSTALL before queueing, so listeners see the change before the
            // downloader starts on it.
            Utils.Assert.State(addOn.State.IsReadyToInstall(), "Add-on is NOT ready to install: " + addOn);
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " pending installing");

            var prevState = addOn.State;
            addOn.State = AddOnState.PENDING_INSTALL;
            FireAddOnStateChangeEvent(addOn, prevState);

            var item = AddOnDownloaderQueueItem.CreateForAddOn(addOn);
            addOnDownloader.Enqueue(item);
        }

        /// <summary>
        /// Update a single add-on.
        /// </summary>
        /// <param name="addOn">Add-on to update.</param>
        internal void UpdateAddOn(AddOn addOn) {
            Utils.Assert.State(addOn.State == AddOnState.TO_UPDATE, "Add-on is NOT ready to update: " + addOn);
            // Besides the assertion, the explicit check returns early for any state other than
            // TO_UPDATE.
            if (addOn.State != AddOnState.TO_UPDATE) {
                return;
            }
            InstallAddOn(addOn);
        }

        internal void DeleteAddOn(AddOn addOn)
        {
            lock (deleteInProgress)
            {
                // A repeated delete request while one is running for the same id is dropped.
                if (deleteInProgress.Contains(addOn.Id))
                {
                    return;
                }
                deleteInProgress.Add(addOn.Id);
            }

            // The deletion runs off the calling thread. State and lists are not changed here.
            Task.Run(() =>
            {
                try
                {
                    AddonInfoParser.DeleteAddon(addOn, false);
                    
                }
                finally
                {
                    // The finally block clears the id even if deletion throws, so CanInstall will
                    // not refuse that add-on forever.
                    lock (deleteInProgress)
                    {
                        deleteInProgress.Remove(addOn.Id);
                    }
                }
            });
        }

        private void FireAddOnStateChangeEvent(AddOn addOn, AddOnState previousState, bool postEvent = false)
        {
            // postEvent picks PostEvent over FireEvent. Either way the payload is a one-item list,
            // the same shape as multi-change events.
            var fireMethod = postEvent ? (Action<int, object>)EventBus.Instance.PostEvent : EventBus.Instance.FireEvent;
            
            var ev = new AddOnChangeEvent(addOn, previousState);
            fireMethod(CommonEvents.ADDONS_CHANGED, new List<AddOnChangeEvent> { ev });
        }

        private AddOn FindAddOnByIapId(string iapId) {
            if (addOns == null || addOns.Values == null) {
                return null;
            }
            // A linear scan that returns the first add-on whose IAP id matches. It returns null
            // before the catalogue exists.
            foreach (var addOn in addOns.Values) {
                if (addOn.IapId != null && addOn.IapId == iapId) {
                    return addOn;
                }
            }
            return null;
        }


        /// <summary>
        /// This in-app purchase path only sets the state. Unlike BuyAddOn, it neither touches
        /// boughtAddOns, My Items nor VCA; Init later picks the add-on up through GetBoughtIapIds.
        /// </summary>
        private void OnAddOnPurchaseConfirmed(AddOn addOn) {
            Utils.Assert.State(!addOn.State.IsBought(), "Add-on is already bought: " + addOn);

            var oldState = addOn.State;

            var installState = IsAddOnInstalled(addOn);
            switch (installState) {
                case AddonInfoState.Installed:
                    addOn.State = AddOnState.READY;
                    break;
                case AddonInfoState.InstalledButUpdatable:
                    addOn.State = AddOnState.TO_UPDATE;
                    break;
                case AddonInfoState.NotInstalled:
                    addOn.State = AddOnState.BOUGHT_NOT_INSTALLED;
                    break;
                default:
                    // Unlike BuyAddOn, an unknown install state throws here.
                    throw new ArgumentException("Unkown install state " + installState + " of add-on " + addOn);
            }

            Logger.DebugT(TAG, "Add-on " + addOn.Id + " purchased; installed=" + installState);

            AddOnChangeEvent change = new AddOnChangeEvent(addOn, oldState);
            // Reached from the event handler, so the change is sent with PostEvent rather than
            // fired synchronously.
            EventBus.Instance.PostEvent(CommonEvents.ADDONS_CHANGED, new List<AddOnChangeEvent> { change });
        }

        private void OnAddOnPurchaseCanceled(AddOn addOn) {
            // Installing add-ons and add-ons that are not bought keep their state. Otherwise the
            // add-on returns to NOT_BOUGHT, and the lists are left alone.
            if (addOn.State.IsInstalling()) {
                return;
            }

            if (!addOn.State.IsBought()) {
                return;
            }

            var oldState = addOn.State;
            addOn.State = AddOnState.NOT_BOUGHT;
            Logger.DebugT(TAG, "Add-on " + addOn.Id + " purchase canceled");

            AddOnChangeEvent change = new AddOnChangeEvent(addOn, oldState);
            EventBus.Instance.PostEvent(CommonEvents.ADDONS_CHANGED, new List<AddOnChangeEvent> { change });
        }
    }
}
