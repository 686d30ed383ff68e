/*
 * Runs the wardrobe's buy-gold-coins step. On Forward it remembers the calling state and the
 * add-on the user wanted, subscribes to the currency-balance event and shows the in-app purchase
 * screen on the main thread. A plain Forward in child mode first passes through a parental gate.
 * When the screen's await ends, ShowGcView fires Back, which clears the pending add-on and the
 * listener, then returns to forwardFrom, cancels the wardrobe, or re-opens the screen, depending
 * on the caller. A balance event received while the state is entered closes the purchase screen
 * and buys the pending add-on once it is affordable. While parentalCheckInProgress is set,
 * OnAction ignores every action.
 */
using System;
using System.Threading.Tasks;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.UI.State;
using Renrebex.Utils;
using Renrebex.XAML;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers
{
    using Utils = Renrebex.WinUtils.Utils;

    public class WardrobeBuyGCState : WardrobeUiState
    {
        /// <summary>
        /// This id is registered with EventBus on Forward and removed in ClearData; OnEvent matches
        /// on it.
        /// </summary>
        private const int CurrencyBalanceUpdatedEventId = -400;

        /// <summary>
        /// This is the state that fired Forward; a Back fired by this state is re-fired there.
        /// </summary>
        private UiState forwardFrom;
        /// <summary>
        /// This is the add-on the user could not afford yet. It is bought automatically once the
        /// balance covers it, and it is cleared on Back, on Close or when bought.
        /// </summary>
        private AddOn addOnToBuy;

        /// <summary>
        /// The flag is raised only when the parental gate opens. It is lowered when the gate fails
        /// or the purchase screen's await completes.
        /// </summary>
        private bool parentalCheckInProgress;

        /// <summary>
        /// This is left empty, so balance changes update no view from this state; OnEvent reacts to
        /// them instead.
        /// </summary>
        public override void UpdateCurrencyBalance(int newBalance)
        {
        }

        public override void OnAction(UiAction action, object actionObject, UiState callerState)
        {
            // While the gate is open, every action is dropped, including Back and Close, so a
            // second Forward cannot open another gate or overwrite addOnToBuy.
            if (parentalCheckInProgress)
            {
                return;
            }

            base.OnAction(action, actionObject, callerState);

            var wardrobeAction = (WardrobeAction) action;
            switch (wardrobeAction.Type)
            {
                case WardrobeActionType.Forward:
                case WardrobeActionType.ForwardChild:
                    // The listener is subscribed before the screen is shown, so a purchase
                    // finished inside the screen reaches OnEvent.
                    EventBus.Instance.AddListener(CurrencyBalanceUpdatedEventId, this);
                    forwardFrom = callerState;
                    addOnToBuy = (AddOn) actionObject;
                    // Only the plain FORWARD action is gated in child mode; ForwardChild, or any
                    // Forward outside child mode, opens the purchase screen directly.
                    if (action == WardrobeAction.FORWARD && TalkingFriendsApplicationSettings.IsChildMode)
                    {
                        parentalCheckInProgress = true;
                        CommonUtils.RunOnMainThreadAsync(async () =>
                        {
                            var parentalGateControl = new ChildLockControl();
                            await parentalGateControl.ShowAsPopupAsync(0, true);
                            var unlocked = parentalGateControl.Result;
                            if (unlocked == ChildLockResult.Success)
                            {
                                await ShowGcView();
                            }
                            else
                            {
                                // The flag is lowered before Back is fired; otherwise the guard at
                                // the top of OnAction would drop that Back.
                                parentalCheckInProgress = false;
                                wardrobeViewHelper.StateManager.FireAction(WardrobeAction.BACK);
                            }
                        });
                    }
                    else
                    {
                        CommonUtils.RunOnMainThreadAsync(async () => { await ShowGcView(); });
                    }

                    break;

                case WardrobeActionType.Back:
                    // ClearData runs on every Back route, so the listener is removed and the
                    // pending add-on cannot be bought later.
                    ClearData();
                    // When the wardrobe was opened only to buy coins, Back cancels the whole
                    // wardrobe instead of returning to a previous state.
                    if (wardrobeViewHelper.BuyGCOnly)
                    {
                        wardrobeViewHelper.Cancel();
                    }
                    else if (callerState == this)
                    {
                        // Fire again, but in forwardFrom state.
                        wardrobeViewHelper.StateManager.FireAction(forwardFrom, action);
                    }
                    else
                    {
                        // A Back handed down from another state re-opens the purchase screen.
                        CommonUtils.RunOnMainThreadAsync(async () => { await ShowGcView(); });
                    }
                    break;

                case WardrobeActionType.OpenBuyGc:
                case WardrobeActionType.OpenBuyGcChild:
                    // Open-buy requests arrive while this state is already handling the purchase,
                    // so they are ignored.
                    break;

                case WardrobeActionType.Close:
                    ClearData();
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
                    wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.MainState, action);
                    break;

                default:
                    ThrowOnUnknownAction(action, callerState, wardrobeViewHelper.StateManager);
                    break;
            }
        }

        private async Task ShowGcView()
        {
            await XAML.BuyIapControl.ShowIapScreen();
            // The flag is lowered before Back is fired, because OnAction drops every action while
            // it is set.
            parentalCheckInProgress = false;
            wardrobeViewHelper.StateManager.FireAction(WardrobeAction.BACK);
        }

        /// <summary>
        /// The five listed pack types are passed to the purchase helper. Any other type throws
        /// InvalidOperationException instead of being bought.
        /// </summary>
        private void ItemClicked(VirtualCurrencyBuyItem buyGCItem)
        {
            var pack = buyGCItem.Pack;
            switch (pack.PackType)
            {
                case VirtualCurrencyPackType.Stack:
                case VirtualCurrencyPackType.Pouch:
                case VirtualCurrencyPackType.Bag:
                case VirtualCurrencyPackType.Chest:
                case VirtualCurrencyPackType.Vault:
                    wardrobeViewHelper.GoldCoinsPurchaseHelper.Buy(pack);
                    break;
                default:
                    throw new InvalidOperationException("Unknown gold coins pack " + pack);
            }
        }

        private void ClearData()
        {
            addOnToBuy = null;
            EventBus.Instance.RemoveListener(CurrencyBalanceUpdatedEventId, this);
        }

        public override void OnEvent(int eventId, object eventData)
        {
            // Events are ignored while the state is not entered, so a late balance update cannot
            // close the screen or trigger a purchase.
            if (!Entered)
            {
                return;
            }

            base.OnEvent(eventId, eventData);
            switch (eventId)
            {
                case CurrencyBalanceUpdatedEventId:
                    XAML.BuyIapControl.CloseIapScreen();
                    if (wardrobeViewHelper.BuyGCOnly)
                    {
                        wardrobeViewHelper.Close();
                        break;
                    }

                    // Example: the add-on costs 100 coins and the user has 40. Buying a pack that
                    // lifts the balance to 540 fires this event, HasEnoughCurrencyToBuy passes and
                    // the add-on is bought. If the balance only reaches 90, addOnToBuy is kept for
                    // a later update.
                    if (addOnToBuy != null &&
                        wardrobeViewHelper.VcaManager.HasEnoughCurrencyToBuy(addOnToBuy))
                    {
                        var addOn = addOnToBuy;
                        // The field is cleared before BuyAddOn, so a further balance event during
                        // the purchase cannot buy the same add-on again.
                        addOnToBuy = null;

                        wardrobeViewHelper.AddOnManager.BuyAddOn(addOn);
                        // Installation starts here only when the add-on reports it is ready and a
                        // connection is available; otherwise it is bought but not installed by
                        // this method.
                        if (addOn.State.IsReadyToInstall() && CommonUtils.IsInternetConnectionAvailable())
                            wardrobeViewHelper.AddOnManager.InstallAddOn(addOn);
                    }
                    break;
            }
        }
    }
}
