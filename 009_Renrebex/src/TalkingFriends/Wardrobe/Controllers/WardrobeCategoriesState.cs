/*
 * Handles the wardrobe's category list as one state. Forward with no caller fetches the
 * categories, fills and scrolls the categories view and shows the main view. Requests to open a
 * category or an item link must come from this state and are relayed to the add-ons state as
 * FORWARD or OPEN_ITEM_URL. Back from this state closes the wardrobe, while Back handed down from
 * the add-ons or buy-coins state shows the main view again.
 */
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI.State;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers
{
    using Utils = Renrebex.WinUtils.Utils;

    public class WardrobeCategoriesState : WardrobeUiState
    {
        public override void UpdateCurrencyBalance(int newBalance)
        {
            wardrobeViewHelper.CategoriesView.UpdateGoldCoinBalance(newBalance);
        }

        public override void OnAction(UiAction action, object actionObject, UiState callerState)
        {
            base.OnAction(action, actionObject, callerState);

            var wardrobeAction = action as WardrobeAction;

            // Buy-currency actions are consumed before the switch, so none of its cases ever see
            // them.
            if (HandleBuyCurrencyActions(wardrobeAction, actionObject, callerState))
                return;

            switch (wardrobeAction.Type)
            {
                case WardrobeActionType.Forward:
                    // Forward is the entry point and must carry no caller state.
                    Utils.Assert.State(callerState == null, "Invalid caller state " + callerState);
                    var itemList = wardrobeViewHelper.WardrobeItems.GetCategories();
                    wardrobeViewHelper.CategoriesView.UpdateView(itemList);
                    wardrobeViewHelper.CategoriesView.ScrollToTop();
                    wardrobeViewHelper.ShowMainView();
                    break;

                case WardrobeActionType.OpenItemUrl:
                    // The same action object, expected to be a CategoryBitmapData, is relayed to
                    // the add-ons state, which fills the list and then opens the preview.
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
                    // Go directly to preview, it is handled in the left/main states.
                    wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnsState, WardrobeAction.OPEN_ITEM_URL, actionObject);
                    break;

                case WardrobeActionType.Back:
                    // Back on this screen closes the wardrobe. Back from the add-ons or buy-coins
                    // state only re-shows the main view.
                    if (callerState == this)
                    {
                        wardrobeViewHelper.Close();
                    }
                    else
                    {
                        Utils.Assert.State(callerState == wardrobeViewHelper.AddOnsState ||
                                           callerState == wardrobeViewHelper.BuyGCState,
                            "Invalid caller state " + callerState);
                        wardrobeViewHelper.ShowMainView();
                    }
                    break;

                case WardrobeActionType.Close:
                    // Close closes the wardrobe from any caller; unlike Back, it does not check
                    // the caller.
                    wardrobeViewHelper.Close();
                    break;

                case WardrobeActionType.OpenCategory:
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
                    // The tapped category item becomes the action object of the add-ons state's
                    // Forward.
                    wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnsState, WardrobeAction.FORWARD, actionObject);
                    break;

                default:
                    ThrowOnUnknownAction(action, callerState, wardrobeViewHelper.StateManager);
                    break;
            }
        }
    }
}
