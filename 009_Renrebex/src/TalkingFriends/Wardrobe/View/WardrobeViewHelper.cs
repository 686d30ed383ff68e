/*
 * Hosts the wardrobe shop as a popup control. The static OpenWardrobe blocks game playback and
 * builds the helper from the add-on and gold-coin singletons only when both report ready. It then
 * awaits the popup, releases playback and clears the image cache. The constructor creates the UI
 * states and points each back at this helper, which they reach through its properties. ShowAsync
 * checks readiness and hooks the back button, and ShowInternal then builds the views, a
 * ViewFlipper over RootLayout and the wardrobe items, enters the main state and subscribes to the
 * event bus; HideAsync undoes this. OnEvent keeps the add-on list in step with add-on changes and
 * passes events on to the states.
 */
namespace Renrebex.TalkingFriends.Wardrobe.View
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Events;
    using Addons;
    using Iap;
    using Navigation;
    using Renrebex.UI;
    using Renrebex.UI.State;
    using Wardrobe.Model;
    using Wardrobe.Controllers;
    using VirtualCurrency;
    using Renrebex.WinUtils.Log;
    using Renrebex.WinUtils.Utils;
    using FunNetwork;
    using Utils;
    using Core;

    public sealed partial class WardrobeViewHelper : UserControl, IEventListener, ISimplePopup
    {
        /// <summary>
        /// Log tag used by ShowInstallErrorDialog.
        /// </summary>
        private const string TAG = "WardrobeViewHelper";

        private static readonly string URL_QUERY_PARAM_ADDON = "addon";
        private static readonly string URL_QUERY_PARAM_CATEGORY = "category";

        public static readonly int SOFT_VIEW_ID = 1897325;
        public static readonly int SOFT_VIEW_ID_NOADS_ONLY = 1897326;
        public static readonly int SOFT_VIEW_ID_BUY_GC_ONLY = 1897327;
        public static readonly int SOFT_VIEW_ID_OFFERS = 1897328;

        /// <summary>
        /// True only when the AddOnManager singleton exists and reports ready; unlike OpenWardrobe,
        /// this does not check the VCA manager.
        /// </summary>
        public static bool IsReady
        {
            get
            {
                return AddOnManager.Instance != null && AddOnManager.Instance.IsReady;
            }
        }

        public static void OpenWardrobe()
        {
            AnalyticsLogger.LogEvent("ShopButton");
            // The body runs on the main thread because it creates XAML controls and shows a popup.
            CommonUtils.RunOnMainThreadAsync(async () =>
            {
                // Playback stays blocked under the key "Wardrobe" while the popup is up; the
                // matching AllowGamePlayback below runs whether or not the popup was shown.
                AppManager.PreventGamePlayback("Wardrobe");

                // If either manager is not ready, no popup is created and playback is released
                // straight away.
                if (VirtualCurrency.GoldCoinsPurchaseHelper.Instance.VcaManager.IsReady && AddOnManager.Instance.IsReady)
                {
                    var wardrobeViewHelper = new WardrobeViewHelper(AddOnManager.Instance, VirtualCurrency.GoldCoinsPurchaseHelper.Instance);
                    // Awaited, so the release of playback and the cache clear only happen once the
                    // popup task completes.
                    await ((FrameworkElement)wardrobeViewHelper).ShowAsPopupAsync();
                }

                AppManager.AllowGamePlayback("Wardrobe");

                // do a cache clear to prevent OutOfMemoryExceptions
                ImageUtils.ClearImageCache(false, false, true, false);
            });
        }

        /// <summary>
        /// Picks the layout: when true, categories and the add-on list live inside one xlarge main
        /// view, no separate add-ons state exists, and the view indexes above ITEMS shift down by
        /// one.
        /// </summary>
        private readonly bool layoutXlarge;
        private readonly EventBus eventBus = EventBus.Instance;

        private readonly VcaManager vcaManager;
        private readonly AddOnManager addOnManager;
        private readonly IapPackManager iapPackManager;
        private readonly GoldCoinsPurchaseHelper goldCoinsPurchaseHelper;

        private readonly WardrobeItems wardrobeItems;
        private WardrobeCategoryItem selectedCategory;
        private ImageSharingListViewHelper sharingListViewHelper;

        private ViewFlipper viewFlipper;
        private int currentViewIndex;

        private bool showNoAdsInstrucions;
        private bool buyGCOnly;
        private bool jumpToOffers;

        /// <summary>
        /// Slots in the views array, in flip order; ShowView compares them to pick the slide
        /// direction. They are fields rather than constants so the constructor can shift them for
        /// the xlarge layout.
        /// </summary>
        private int VIEW_INDEX_MAIN = 0;
        private int VIEW_INDEX_ITEMS = 1;
        private int VIEW_INDEX_PREVIEW = 2;
        private int VIEW_INDEX_SHARE = 3;
        private int VIEW_INDEX_BUY_GC = 4;
        private int VIEW_INDEX_OFFERS = 5;

        private readonly UiStateManager stateManager;
        private readonly UiState mainState;
        private readonly WardrobeXlargeMainState xlargeMainState;
        private readonly WardrobeCategoriesState categoriesState;
        private readonly WardrobeAddOnsState addOnsState;
        private WardrobeAddOnPreviewState addOnPreviewState;
        private readonly WardrobeAddOnImageShareState shareState;
        private readonly WardrobeBuyGCState buyGCState;

        private Panel mainView;
        private WardrobeCategoriesView categoriesView;
        private WardrobeAddOnsView addOnsView;
        private WardrobeAddOnPreviewView addOnPreviewView;
        private WardrobeImageSharingView imageSharingView;
        private WardrobeBuyGCView buyGCView;
        private WardrobeXlargeMainView xlargeMainView;

        /// <summary>
        /// Built by ShowInternal and set to null by HideInternal, so ShowView only works between
        /// those two calls.
        /// </summary>
        private UIElement[] views;

        public WardrobeViewHelper(AddOnManager addOnManager, GoldCoinsPurchaseHelper goldCoinsPurchaseHelper)
        {
            // Must run first so RootLayout exists before ShowInternal adds children to it.
            this.InitializeComponent();

            this.vcaManager = goldCoinsPurchaseHelper.VcaManager;
            this.iapPackManager = goldCoinsPurchaseHelper.IapPackManager;
            this.goldCoinsPurchaseHelper = goldCoinsPurchaseHelper;
            this.addOnManager = addOnManager;
            this.wardrobeItems = new WardrobeItems();

            // In xlarge the items view is part of the main view, so later slots move down: PREVIEW
            // 2 to 1, SHARE 3 to 2, BUY_GC 4 to 3, OFFERS 5 to 4, while ITEMS keeps 1.
            if (layoutXlarge)
            {
                VIEW_INDEX_PREVIEW--;
                VIEW_INDEX_SHARE--;
                VIEW_INDEX_BUY_GC--;
                VIEW_INDEX_OFFERS--;
            }

            stateManager = new UiStateManager();
            // OnBackButtonPressed fires this same BACK action.
            stateManager.BackAction = WardrobeAction.BACK;

            // Exactly one of xlargeMainState and categoriesState becomes mainState; the other, and
            // addOnsState in xlarge, stay null, which OnEvent checks before forwarding.
            if (layoutXlarge)
            {
                mainState = xlargeMainState = new WardrobeXlargeMainState();
                categoriesState = null;
                addOnsState = null;

                xlargeMainState.WardrobeViewHelper = this;
            }
            else
            {
                mainState = categoriesState = new WardrobeCategoriesState();
                xlargeMainState = null;
                addOnsState = new WardrobeAddOnsState();

                categoriesState.WardrobeViewHelper = this;
                addOnsState.WardrobeViewHelper = this;
            }
            addOnPreviewState = new WardrobeAddOnPreviewState();
            shareState = new WardrobeAddOnImageShareState();
            buyGCState = new WardrobeBuyGCState();

            // The states reach the views, managers and flags back through this helper's
            // properties.
            addOnPreviewState.WardrobeViewHelper = this;
            shareState.WardrobeViewHelper = this;
            buyGCState.WardrobeViewHelper = this;
        }

        public VcaManager VcaManager
        {
            get { return vcaManager; }
        }

        public AddOnManager AddOnManager
        {
            get { return addOnManager; }
        }

        public IapPackManager IapPackManager
        {
            get { return iapPackManager; }
        }

        public GoldCoinsPurchaseHelper GoldCoinsPurchaseHelper
        {
            get { return goldCoinsPurchaseHelper; }
        }

        public UiStateManager StateManager
        {
            get { return stateManager; }
        }

        public WardrobeCategoriesState CategoriesState
        {
            get { return categoriesState; }
        }

        public WardrobeAddOnsState AddOnsState
        {
            get { return addOnsState; }
        }

        /// <summary>
        /// Unlike the other states this one can be replaced; OnEvent forwards to whichever instance
        /// it holds at the time.
        /// </summary>
        public WardrobeAddOnPreviewState AddOnPreviewState
        {
            get
            {
                return addOnPreviewState;
            }
            set
            {
                addOnPreviewState = value;
            }
        }

        public WardrobeXlargeMainState XLargeMainState
        {
            get { return xlargeMainState; }
        }

        public UiState MainState
        {
            get { return mainState; }
        }

        public WardrobeAddOnImageShareState ShareState
        {
            get { return shareState; }
        }

        public WardrobeCategoriesView CategoriesView
        {
            get { return categoriesView; }
        }

        public WardrobeAddOnsView AddOnsView
        {
            get { return addOnsView; }
        }

        public WardrobeAddOnPreviewView AddOnPreviewView
        {
            get { return addOnPreviewView; }
        }

        public WardrobeImageSharingView ImageSharingView
        {
            get { return imageSharingView; }
        }

        public WardrobeItems WardrobeItems
        {
            get { return wardrobeItems; }
        }

        public WardrobeBuyGCState BuyGCState
        {
            get { return buyGCState; }
        }

        public WardrobeBuyGCView BuyGCView
        {
            get { return buyGCView; }
        }

        /// <summary>
        /// Set from outside this class; null means no category list is open, and OnEvent then skips
        /// item-view updates.
        /// </summary>
        public WardrobeCategoryItem SelectedCategory
        {
            get
            {
                return selectedCategory;
            }
            set
            {
                selectedCategory = value;
            }
        }

        /// <summary>
        /// This flag, BuyGCOnly and IsJumpToOffers are set from outside and reset to false by
        /// HideInternal, so each lasts for one showing.
        /// </summary>
        public bool ShowNoAdsInstructions
        {
            get
            {
                return showNoAdsInstrucions;
            }
            set
            {
                showNoAdsInstrucions = value;
            }
        }

        public bool BuyGCOnly
        {
            get
            {
                return buyGCOnly;
            }
            set
            {
                buyGCOnly = value;
            }
        }

        public WardrobeXlargeMainView XLargeMainView
        {
            get { return xlargeMainView; }
        }

        public ImageSharingListViewHelper SharingListViewHelper
        {
            get { return sharingListViewHelper; }
        }

        public bool IsLayoutXlarge
        {
            get { return layoutXlarge; }
        }

        public Panel MainView
        {
            get { return mainView; }
        }

        /// <summary>
        /// The same panel that ShowInternal fills with the wardrobe views.
        /// </summary>
        public Panel ParentViewGroup
        {
            get { return RootLayout; }
        }

        public bool IsJumpToOffers
        {
            get
            {
                return jumpToOffers;
            }
            set
            {
                jumpToOffers = value;
            }
        }

        /// <summary>
        /// Same check as OpenWardrobe, made on the instance's own managers so ShowAsync can refuse
        /// when they are not ready.
        /// </summary>
        private bool CanShow()
        {
            return vcaManager.IsReady && addOnManager.IsReady;
        }

        private void ShowInternal()
        {
            // Fresh views on every show; HideInternal drops them again.
            categoriesView = new WardrobeCategoriesView();
            addOnsView = new WardrobeAddOnsView();
            addOnPreviewView = new WardrobeAddOnPreviewView();

            currentViewIndex = 0;

            // The array has VIEW_INDEX_BUY_GC slots: 4 in the normal layout, 3 in xlarge. Indexes
            // from BUY_GC up have no slot.
            views = new UIElement[VIEW_INDEX_BUY_GC];
            views[VIEW_INDEX_MAIN] = categoriesView;
            views[VIEW_INDEX_ITEMS] = addOnsView;
            // In xlarge ITEMS and PREVIEW are both 1, so this overwrites the add-ons slot with the
            // preview view; slot 0 is replaced below by the xlarge main view.
            views[VIEW_INDEX_PREVIEW] = addOnPreviewView;

            categoriesView.Visibility = Visibility.Collapsed;
            addOnsView.Visibility = Visibility.Collapsed;
            addOnPreviewView.Visibility = Visibility.Collapsed;

            if (layoutXlarge)
            {
                // In xlarge the categoriesView and addOnsView fields are switched to the views
                // embedded in the main view, so the Init calls and OnEvent item updates below act
                // on those.
                xlargeMainView = new WardrobeXlargeMainView();
                categoriesView = xlargeMainView.CategoriesView;
                addOnsView = xlargeMainView.AddOnsView;
                if (xlargeMainView != null)
                {
                    views[VIEW_INDEX_MAIN] = xlargeMainView;
                    RootLayout.Children.Add(xlargeMainView);

                    xlargeMainView.HeaderView.Init(stateManager);
                    xlargeMainView.HeaderView.ShowCurrentGoldCoinsBalance(true);
                }
            }
            else
            {
                // Only the normal layout adds the categories and add-ons views as separate
                // children.
                RootLayout.Children.Add(categoriesView);
                RootLayout.Children.Add(addOnsView);
            }

            RootLayout.Children.Add(addOnPreviewView);

            // Forces a layout pass so ActualWidth and ActualHeight hold real sizes before the
            // ViewFlipper is built from them.
            RootLayout.UpdateLayout();

            viewFlipper = new ViewFlipper(RootLayout, RootLayout.ActualWidth, RootLayout.ActualHeight);
            // Items are built from the current add-ons and the VCA account before the views are
            // set up and the main state is entered.
            InitWardrobeItems();

            categoriesView.Init(stateManager);
            addOnsView.Init(stateManager);
            addOnPreviewView.Init(stateManager);

            // Entering the main state comes after every view has been given the state manager by
            // Init.
            stateManager.FireAction(mainState, WardrobeAction.FORWARD);

            if (layoutXlarge)
            {
                // The starting view is slot 0, matching currentViewIndex set above.
                viewFlipper.CurrentView = xlargeMainView;
                xlargeMainView.OnActivate();
            }
            else
            {
                viewFlipper.CurrentView = categoriesView;
                categoriesView.OnActivate();
            }

            // Subscriptions come last, once the views exist, since OnEvent touches addOnsView;
            // HideInternal removes the same ten.
            eventBus.AddListener(EventId.ADD_ON_RESPONSE, this);
            eventBus.AddListener(EventId.ADD_ON_LIST_UPDATE, this);
            eventBus.AddListener(CommonEvents.VCA_BALANCE_CHANGED, this);
            eventBus.AddListener(CommonEvents.PUSH_REGISTRATION, this);
            eventBus.AddListener(CommonEvents.YOUTUBE_SUBSCRIPTION, this);
            eventBus.AddListener(CommonEvents.NEWSLETTER_SUBSCRIPTION_PENDING, this);
            eventBus.AddListener(CommonEvents.ReturnedFromSettings, this);
            eventBus.AddListener(CommonEvents.MAIN_ACTIVITY_ON_RESUME, this);
            eventBus.AddListener(CommonEvents.MAIN_ACTIVITY_ON_PAUSE_UNDER_SOFT_PAUSE, this);
            eventBus.AddListener(CommonEvents.WARDROBE_BUY_GC_STATE_UPDATE_ITEMS, this);
        }

        private void HideInternal()
        {
            eventBus.RemoveListener(EventId.ADD_ON_RESPONSE, this);
            eventBus.RemoveListener(EventId.ADD_ON_LIST_UPDATE, this);
            eventBus.RemoveListener(CommonEvents.VCA_BALANCE_CHANGED, this);
            eventBus.RemoveListener(CommonEvents.PUSH_REGISTRATION, this);
            eventBus.RemoveListener(CommonEvents.YOUTUBE_SUBSCRIPTION, this);
            eventBus.RemoveListener(CommonEvents.NEWSLETTER_SUBSCRIPTION_PENDING, this);
            eventBus.RemoveListener(CommonEvents.ReturnedFromSettings, this);
            eventBus.RemoveListener(CommonEvents.MAIN_ACTIVITY_ON_RESUME, this);
            eventBus.RemoveListener(CommonEvents.MAIN_ACTIVITY_ON_PAUSE_UNDER_SOFT_PAUSE, this);
            eventBus.RemoveListener(CommonEvents.WARDROBE_BUY_GC_STATE_UPDATE_ITEMS, this);

            // Unsubscribing first means no bus events reach the states while CLOSE is processed
            // and the views are dropped.
            stateManager.FireAction(null, WardrobeAction.CLOSE);

            selectedCategory = null;
            currentViewIndex = 0;
            views = null;
            // Must run before viewFlipper is cleared, as it goes through the flipper's current
            // view.
            viewFlipper.CurrentView.Visibility = Visibility.Collapsed;
            viewFlipper = null;

            buyGCView = null;

            categoriesView = null;
            addOnsView = null;
            addOnPreviewView = null;
            imageSharingView = null;

            jumpToOffers = false;
            showNoAdsInstrucions = false;
            buyGCOnly = false;
        }

        /// <summary>
        /// Closes through the state manager, so the current state handles the CLOSE action.
        /// </summary>
        internal void Cancel()
        {
            stateManager.FireAction(WardrobeAction.CLOSE);
        }

        /// <summary>
        /// Reloads the wardrobe model from the add-on manager and the VCA account; public so it can
        /// be called again after the initial ShowInternal call.
        /// </summary>
        public void InitWardrobeItems()
        {
            wardrobeItems.Init(addOnManager, vcaManager.Account);
        }

        /// <summary>
        /// Hides an open sharing list first, then raises Finished for listeners; ShowAsync also
        /// calls this when it refuses to show.
        /// </summary>
        public void Close()
        {
            if (sharingListViewHelper != null && sharingListViewHelper.IsShown)
            {
                sharingListViewHelper.Hide();
            }

            if (Finished != null)
            {
                Finished(this, EventArgs.Empty);
            }
        }

        public event EventHandler Finished;

        /// <summary>
        /// Handles the two add-on events itself, then hands the event to the preview state and
        /// whichever of the other states exist for this layout.
        /// </summary>
        public void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                case EventId.ADD_ON_RESPONSE:
                    {
                        var changeEvents = eventData as List<AddOnChangeEvent>;
                        // Data of another type ends the call here, so the states are not told of
                        // this event.
                        if (changeEvents == null)
                        {
                            return;
                        }

                        foreach (var changeEvent in changeEvents)
                        {
                            var addOn = changeEvent.AddOn;

                            // When an add-on has just become ready, it is enabled and the loop
                            // moves on to the next change event in the same list.
                            if (!changeEvent.PreviousState.IsReady() && changeEvent.AddOn.State.IsReady())
                            {
                                addOnManager.EnableAddOn(addOn);
                                continue;
                            }
                            else
                            {
                                // An install error is reported and the add-on still goes on to the
                                // item-view update below.
                                if (addOn.State == AddOnState.INSTALL_ERROR)
                                {
                                    ShowInstallErrorDialog(addOn);
                                }

                                // Item views are only touched while a category list is open.
                                if (selectedCategory != null)
                                {
                                    var addOnItem = wardrobeItems.GetAddOnItem(addOn);
                                    Assert.NotNull(addOnItem, "Can't find the addon '" + addOn.Id + "' in wardrobe items");

                                    // In the My Items category an add-on that was bought before
                                    // this change and is no longer bought loses its row;
                                    // UpdateItemView still runs for it afterwards.
                                    if (selectedCategory == wardrobeItems.GetMyItemsCategory() && changeEvent.PreviousState.IsBought() && !addOn.State.IsBought())
                                    {
                                        addOnsView.RemoveItemView(addOnItem);
                                    }

                                    addOnsView.UpdateItemView(addOnItem);
                                }

                            }
                        }
                        break;
                    }
                case EventId.ADD_ON_LIST_UPDATE:
                    {
                        // Break rather than return, so the states still receive the event.
                        if (selectedCategory == null)
                        {
                            break;
                        }

                        var addOn = eventData as AddOn;
                        if (addOn == null)
                        {
                            // Unlike the no-category case above, a missing add-on returns and
                            // skips forwarding to the states.
                            return;
                        }

                        var newAddOnItem = new WardrobeAddOnItem(addOn, addOnManager.StoreInventory);

                        // The model always gains the new item; a row is only added when the add-on
                        // belongs to the open category.
                        wardrobeItems.AddNewAddOn(newAddOnItem);
                        if (addOn.CategoryMap.ContainsKey(selectedCategory.Id))
                        {
                            addOnsView.AddItemView(newAddOnItem);
                        }
                        break;
                    }
            }

            // Null states belong to the other layout and are skipped.
            addOnPreviewState.OnEvent(eventId, eventData);
            if (categoriesState != null)
            {
                categoriesState.OnEvent(eventId, eventData);
            }
            if (addOnsState != null)
            {
                addOnsState.OnEvent(eventId, eventData);
            }
            if (xlargeMainState != null)
            {
                xlargeMainState.OnEvent(eventId, eventData);
            }
        }

        public void ShowBuyGCView()
        {
            ShowView(VIEW_INDEX_BUY_GC);
        }

        public void ShowMainView()
        {
            ShowView(VIEW_INDEX_MAIN);
        }

        public void ShowAddOnsView()
        {
            // In xlarge the add-on list is part of the main view, so there is no separate items
            // slot to flip to.
            Assert.State(!layoutXlarge, "Can't show the AddOns view on the XLarge layout.");

            ShowView(VIEW_INDEX_ITEMS);
        }

        public void ShowPreviewView()
        {
            ShowView(VIEW_INDEX_PREVIEW);
        }

        public void ShowImageSharingView()
        {
            ShowView(VIEW_INDEX_SHARE);
        }

        /// <summary>
        /// Does nothing for the BUY_GC index, for indexes past the array, or for the current index.
        /// Otherwise it flips with an animation chosen by direction: MAIN 0 to PREVIEW 2 slides in
        /// from the right, and 2 back to 0 from the left. currentViewIndex is only updated after
        /// the flip.
        /// </summary>
        private void ShowView(int targetViewIndex)
        {
            if (targetViewIndex == VIEW_INDEX_BUY_GC)
            {
                return;
            }

            if (targetViewIndex >= views.Length)
            {
                return;
            }

            var targetView = views[targetViewIndex];
            var currentView = viewFlipper.CurrentView;

            if (currentViewIndex == targetViewIndex)
            {
                return;
            }

            if (currentViewIndex < VIEW_INDEX_BUY_GC && targetViewIndex < VIEW_INDEX_BUY_GC)
            {
                viewFlipper.FlipToView(targetView, currentViewIndex < targetViewIndex ? ViewFlipper.Animation.FromRight : ViewFlipper.Animation.FromLeft);
                currentViewIndex = targetViewIndex;
            }
        }

        /// <summary>
        /// Writes the message at error level under TAG.
        /// </summary>
        private async void ShowInstallErrorDialog(AddOn addOn)
        {
            string message = "";

            Logger.ErrorT(TAG, message);
        }

        /// <summary>
        /// Looks the category up by id in the add-on manager's category map and asserts it was
        /// found before opening it.
        /// </summary>
        public bool OpenAddOnPreview(string categoryId)
        {
            var category = addOnManager.GetAddOnCategories()[categoryId];
            Assert.NotNull(category, "Category does not exist" + category);

            return OpenAddOnPreview(category);
        }

        public bool OpenAddOnPreview(AddOnCategory category)
        {
            var categoryItem = wardrobeItems.GetCategoryItem(category);
            Assert.NotNull(categoryItem, "Category item does not exist" + categoryItem);

            // A pair with a null add-on asks the main state to open the category itself rather
            // than a single item. Always returns true.
            var addOnItem = new KeyValuePair<WardrobeCategoryItem, WardrobeAddOnItem>(categoryItem, null);
            stateManager.FireAction(mainState, WardrobeAction.OPEN_ITEM_URL, addOnItem);

            return (true);
        }

        /// <summary>
        /// When the managers are not ready, Close raises Finished and false is returned without
        /// building any views.
        /// </summary>
        public async Task<bool> ShowAsync()
        {
            if(!CanShow())
            {
                Close();
                return false;
            }

            // The back handler is hooked before the views are built, and HideAsync unhooks it.
            NavigationManager.BackPressed += OnBackButtonPressed;
            ShowInternal();            
            return true;
        }

        /// <summary>
        /// cancel is set first, so the system back press is always consumed; BACK is fired unless
        /// there is no current state or the buy-gold-coins state is current.
        /// </summary>
        private void OnBackButtonPressed(ref bool cancel)
        {
            cancel = true;
            if (stateManager != null)
            {
                UiState state = stateManager.GetCurrentState();
                if (state != null && state != buyGCState)
                {
                    stateManager.FireAction(WardrobeAction.BACK);
                    return;
                }
            }           
        }
        
        /// <summary>
        /// The back handler is removed before teardown, so a back press cannot reach the state
        /// manager while the views are being dropped.
        /// </summary>
        public async Task<bool> HideAsync()
        {
            NavigationManager.BackPressed -= OnBackButtonPressed;
            HideInternal();            
            return true;
        }
    }
}
