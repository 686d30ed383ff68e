/*
 * Drives the extra-large layout, where this one state fills both the categories view and the
 * add-ons view. Forward fills the categories, then opens a first category by firing OpenCategory
 * at itself. OpenCategory and OpenItemUrl fill the add-ons view, and OpenItemUrl then goes
 * straight to the preview. Back from the preview or buy-coins state breaks out of the switch into
 * the closing block, which hides both view headers, refreshes the coin balance from the account
 * and shows the main view. Cases that return skip that block.
 */
using System;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.TalkingFriends.Wardrobe.View;
using Renrebex.UI.State;
using Renrebex.WinUtils.Utils;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers
{
    using Utils = Renrebex.WinUtils.Utils;

    public class WardrobeXlargeMainState : WardrobeUiState
    {
        public WardrobeXlargeMainView XLargeMainView;

        public override void UpdateCurrencyBalance(int newBalance)
        {
            wardrobeViewHelper.XLargeMainView.UpdateGoldCoinBalance(newBalance);
        }

        public override void OnAction(UiAction action, object actionObject, UiState callerState)
        {
            base.OnAction(action, actionObject, callerState);

            var wardrobeAction = action as WardrobeAction;

            // Buy-currency actions are consumed first, then add-on actions, so neither kind
            // reaches the switch.
            if (HandleBuyCurrencyActions(wardrobeAction, actionObject, callerState))
                return;

            if (HandleAddOnActions(wardrobeAction, actionObject, callerState))
                return;

            switch (wardrobeAction.Type)
            {
                case WardrobeActionType.Forward:
                {
                    // Forward is the entry point and must carry no caller state.
                    Utils.Assert.State(callerState == null, "Invalid caller state " + callerState);

                    var categories = wardrobeViewHelper.WardrobeItems.GetCategories();
                    wardrobeViewHelper.CategoriesView.UpdateView(categories);

                    var firstCategory = wardrobeViewHelper.WardrobeItems.GetMyItemsCategory();

                    // Select the next category if the first one is empty
                    var myItems = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(firstCategory);
                    // Example: with no owned items and the view holding categories [A, B, C], the
                    // category at index 1 (B) is opened instead. With only one category, the empty
                    // first one stays selected.
                    if (myItems.Count == 0 && wardrobeViewHelper.CategoriesView.Items.Count > 1)
                        firstCategory = wardrobeViewHelper.CategoriesView.Items[1];

                    // The action is fired at this same state, so the OpenCategory case does the
                    // selection and passes its caller check.
                    wardrobeViewHelper.StateManager.FireAction(this, WardrobeAction.OPEN_CATEGORY, firstCategory);
                }
                    // The break leads to the closing block, which shows the main view with the
                    // current balance.
                    break;

                case WardrobeActionType.OpenItemUrl:
                {
                    // Link requests are accepted only from this state. Unlike the add-ons state,
                    // this state handles them itself.
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);

                    var data = actionObject as WardrobeAddOnsState.CategoryBitmapData;
                    Utils.Assert.NotNull(data, "Unexpected data type for state: " + callerState);

                    // Add-on data will be bind in WardrobeView.ShowAddOnsView
                    if (data != null)
                    {
                        var categoryItem = data.CategoryItem;

                        Utils.Assert.NotNull(categoryItem,
                            "Category item should not be null");

                        wardrobeViewHelper.SelectedCategory = categoryItem;
                        var itemList = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(categoryItem);
                        wardrobeViewHelper.AddOnsView.UpdateView(categoryItem.Title, itemList);
                        wardrobeViewHelper.AddOnsView.ScrollToTop();

                        // Go directly to preview
                        wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnPreviewState,
                            WardrobeAction.FORWARD, data.AddOnItem);
                    }
                    // The method returns so the preview opens without the closing block re-showing
                    // the main view.
                    return;
                }

                case WardrobeActionType.Back:
                    if (callerState == this)
                    {
                        wardrobeViewHelper.Close();
                        return;
                    }
                    else
                    {
                        Utils.Assert.State(callerState == wardrobeViewHelper.AddOnPreviewState ||
                                           callerState == wardrobeViewHelper.BuyGCState,
                            "Invalid caller state " + callerState);
                    }
                    // Back from the preview or buy-coins state breaks out of the switch, so the
                    // closing block re-shows the main view with a balance read fresh, since it may
                    // have changed after a purchase.
                    break;

                case WardrobeActionType.Close:
                    wardrobeViewHelper.Close();
                    // Close returns after closing, skipping the closing block.
                    return;

                case WardrobeActionType.OpenCategory:
                {
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);

                    var categoryItem = (WardrobeCategoryItem) actionObject;
                    Utils.Assert.NotNull(categoryItem, "Category item should not be null");

                    wardrobeViewHelper.SelectedCategory = categoryItem;
                    // Marks the chosen category in the categories view, because in this layout
                    // that view stays visible next to the add-on list.
                    wardrobeViewHelper.CategoriesView.UpdateSelectedCategory(categoryItem); // XLarge only

                    // Add-on data will be bind in WardrobeView.ShowAddOnsView
                    var itemList = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(categoryItem);
                    wardrobeViewHelper.AddOnsView.UpdateView(categoryItem.Title, itemList);
                    wardrobeViewHelper.AddOnsView.ScrollToTop();
                }
                    // The method returns because the main view is already showing when a category
                    // is picked.
                    return;

                default:
                    ThrowOnUnknownAction(action, callerState);
                    return;
            }

            // This block is reached only after Forward or an accepted Back from another state.
            wardrobeViewHelper.CategoriesView.HideHeader(); // XLarge only
            wardrobeViewHelper.AddOnsView.HideHeader();

            // UpdateCurrencyBalance
            int goldCoins = wardrobeViewHelper.VcaManager.Account.Balance;
            // The balance is read directly from the account rather than waiting for an
            // UpdateCurrencyBalance call.
            wardrobeViewHelper.XLargeMainView.UpdateGoldCoinBalance(goldCoins);

            wardrobeViewHelper.ShowMainView();
        }
    }
}
