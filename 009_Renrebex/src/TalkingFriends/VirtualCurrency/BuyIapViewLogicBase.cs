/*
 * Drives a purchase screen from a VirtualCurrencyBuyState. The constructor links itself into the
 * buy state and shows the no-ads header only for users who are not IAP users. OnShow updates the
 * balance, rebuilds one button per buy item through the subclass's GetButtonLogic and registers on
 * the event bus; OnHide unregisters. While shown, a completed purchase rebuilds the list and may
 * raise CloseView, and a currency change updates the balance. itemButtonMap ties each item to its
 * button so one item can be removed.
 */
using System;
using System.Collections.Generic;
using Renrebex.Core;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Iap;
using Renrebex.UI;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public abstract class BuyIapViewLogicBase : IBuyIapViewLogic, IEventListener
    {
        private readonly BuyIapControl buyView;
        private readonly VirtualCurrencyBuyState buyState;
        private readonly VirtualCurrencyPurchaseHelper purchaseHelper;
        private readonly EventBus eventBus;
        public event EventHandler CloseView;

        protected abstract IBuyIapButtonLogic GetButtonLogic(VirtualCurrencyBuyItem buyItem);

        private Dictionary<VirtualCurrencyBuyItem, BuyIapButton> itemButtonMap = new Dictionary<VirtualCurrencyBuyItem, BuyIapButton>(); 

        public bool CloseViewOnSuccessfulPurchase { get; set; }
        public bool ShouldShowAds { get; set; }
        public bool ShowOnlyPaidItems { get; set; }

        public BuyIapViewLogicBase(BuyIapControl buyView, VirtualCurrencyBuyState buyState, VirtualCurrencyPurchaseHelper purchaseHelper)
        {
            this.buyView = buyView;
            this.buyState = buyState;
            // Gives the buy state a back reference to this logic before anything else is set up.
            this.buyState.BuyViewLogic = this;
            this.purchaseHelper = purchaseHelper;
            // Subclass constructors run after this line, so they can still override ShouldShowAds
            // and ShowOnlyPaidItems.
            ShouldShowAds = !purchaseHelper.PurchaseManager.IsIapUser();
            eventBus = EventBus.Instance;
        }

        public IPurchaseManager PurchaseManager
        {
            get
            {
                return purchaseHelper.PurchaseManager;
            }
        }

        public virtual void Init()
        {
            buyView.ShowNoAdsHeader = ShouldShowAds;
        }

        /// <summary>
        /// The map and the panel are both cleared before rebuilding, so repeated calls never
        /// duplicate buttons. Items come fresh from PrepareBuyItems each time.
        /// </summary>
        private void UpdateItems()
        {
            buyView.ShowNoAdsHeader = ShouldShowAds;

            var buyItems = buyState.PrepareBuyItems(buyView.CallerId);
            itemButtonMap.Clear();
            buyView.ButtonPanel.Children.Clear();
            // The no-items message depends only on the item count before filtering: if every item
            // is free and ShowOnlyPaidItems is true, the panel stays empty without the message.
            if (buyItems.Count > 0)
            {
                buyView.ShowNoItemsMessage = false;

                foreach (var buyItem in buyItems)
                {
                    // The condition reduces to "show unless only paid items are wanted and the
                    // pack is free". Example: with ShowOnlyPaidItems true, a free pack is skipped
                    // and a paid one gets a button.
                    if((ShowOnlyPaidItems && !buyItem.Pack.IsFree) || !ShowOnlyPaidItems)
                    {
                        var button = new BuyIapButton(GetButtonLogic(buyItem));
                        // Dictionary.Add throws if PrepareBuyItems returns the same item twice.
                        itemButtonMap.Add(buyItem, button);
                        buyView.ButtonPanel.Children.Add(button);
                    }
                }
            }
            else
            {
                buyView.ShowNoItemsMessage = true;
            }
        }

        /// <summary>
        /// Null or unknown items are ignored. After removal the whole list is rebuilt from
        /// PrepareBuyItems, so what the panel finally shows depends on what the buy state returns,
        /// not only on this removal.
        /// </summary>
        public void RemoveItem(VirtualCurrencyBuyItem buyItem)
        {
            if (buyItem != null)
            {
                if (itemButtonMap.ContainsKey(buyItem))
                {
                    var buttonToRemove = itemButtonMap[buyItem];
                    buyView.ButtonPanel.Children.Remove(buttonToRemove);
                    itemButtonMap.Remove(buyItem);
                    UpdateItems();
                }
            }
        }

        /// <summary>
        /// Showing depends only on whether the virtual currency manager reports itself ready.
        /// </summary>
        protected bool CanShowInternal()
        {
            return purchaseHelper.VcaManager.IsReady;
        }

        /// <summary>
        /// Listeners are registered after the first build, so OnHide must be called to remove them;
        /// otherwise this logic keeps receiving bus events.
        /// </summary>
        public void OnShow()
        {
            buyView.UpdateBalance(purchaseHelper.VcaManager.Account.Balance);
            UpdateItems();
            RegisterListeners();
        }

        public void OnHide()
        {
            UnregisterListeners();
        }

        /// <summary>
        /// Only purchase-complete and currency-changed are handled here; the other registered
        /// events are ignored unless a subclass overrides this method.
        /// </summary>
        public virtual void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                case TalkingFriendsEvents.IAP_PURCHASE_COMPLETE:
                    buyView.ShowNoAdsHeader = purchaseHelper.ShouldShowAds();
                    UpdateItems();
                    // With CloseViewOnSuccessfulPurchase set, CloseView is raised after the list
                    // has been rebuilt.
                    if (CloseViewOnSuccessfulPurchase)
                    {
                        var handler = CloseView;
                        if (handler != null)
                        {
                            handler(this, EventArgs.Empty);
                        }
                    }
                    break;
                case TalkingFriendsEvents.CURRENCY_CHANGED:
                    buyView.UpdateBalance(purchaseHelper.VcaManager.Account.Balance);
                    break;
            }
        }

        protected virtual void RegisterListeners()
        {
            eventBus.AddListener(TalkingFriendsEvents.CURRENCY_CHANGED, this);
            eventBus.AddListener(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED, this);
            eventBus.AddListener(TalkingFriendsEvents.ASSETS_PRELOADED, this);
            eventBus.AddListener(TalkingFriendsEvents.ON_EXIT_EVERYTHING_LOADED, this);
            eventBus.AddListener(TalkingFriendsEvents.IAP_PURCHASE_COMPLETE, this);
        }

        /// <summary>
        /// Must remove the same events RegisterListeners adds; an event left out would stay
        /// registered after the view hides.
        /// </summary>
        protected virtual void UnregisterListeners()
        {
            eventBus.RemoveListener(TalkingFriendsEvents.CURRENCY_CHANGED, this);
            eventBus.RemoveListener(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED, this);
            eventBus.RemoveListener(TalkingFriendsEvents.ASSETS_PRELOADED, this);
            eventBus.RemoveListener(TalkingFriendsEvents.ON_EXIT_EVERYTHING_LOADED, this);
            eventBus.RemoveListener(TalkingFriendsEvents.IAP_PURCHASE_COMPLETE, this);
        }
    }
}
