/*
 * Drives the wardrobe's add-on list screen as one state in a state machine. OnAction takes actions
 * fired by the categories, preview and buy-coins states or by itself. It fills the add-ons view
 * for the chosen category and passes control on by firing actions at other states through the
 * shared StateManager. The open category is kept in wardrobeViewHelper.SelectedCategory: it is set
 * when a category or link is opened and cleared on Back from this state, and the Back case later
 * reads it to choose where to return. CategoryBitmapData carries a category together with one of
 * its add-ons so that a link can open a preview directly.
 */
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI.State;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers
{
    using Utils = Renrebex.WinUtils.Utils;

    public class WardrobeAddOnsState : WardrobeUiState
    {
        /// <summary>
        /// Only the add-ons view's coin display is updated from this state.
        /// </summary>
        public override void UpdateCurrencyBalance(int newBalance)
        {
            wardrobeViewHelper.AddOnsView.UpdateGoldCoinBalance(newBalance);
        }

        public override void OnAction(UiAction action, object actionObject, UiState callerState)
        {
            // The base handling runs first. Add-on actions are then consumed by
            // HandleAddOnActions, so only the remaining actions reach the switch below.
            base.OnAction(action, actionObject, callerState);

            var wardrobeAction = action as WardrobeAction;

            if (HandleAddOnActions(wardrobeAction, actionObject, callerState))
                return;

            switch (wardrobeAction.Type)
            {
                case WardrobeActionType.Forward:
                {
                    // Forward is accepted only from the categories state, which passes the opened
                    // WardrobeCategoryItem as the action object.
                    Utils.Assert.State(callerState == wardrobeViewHelper.CategoriesState,
                        "Invalid caller state " + callerState);

                    var categoryItem = (WardrobeCategoryItem) actionObject;
                    Utils.Assert.NotNull(categoryItem, "categoryItem");
                    // The category is stored before the branch so that the Back case can later
                    // read its ShowIndexList flag.
                    wardrobeViewHelper.SelectedCategory = categoryItem;
                    // A category without an index list skips this screen and forwards straight to
                    // the preview state without an item. Its list is never filled here, which is
                    // why Back from that preview goes past this screen to the categories state.
                    if (!categoryItem.AddOnCategory.ShowIndexList)
                    {
                        wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnPreviewState,
                            WardrobeAction.FORWARD);
                        break;
                    }

                    // Add-on data will be bind in WardrobeView.ShowAddOnsView
                    var itemList = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(categoryItem);
                    // The view gets the category title and its add-ons, then scrolls to the top so
                    // that an offset left from an earlier category is not kept.
                    wardrobeViewHelper.AddOnsView.UpdateView(categoryItem.Title, itemList);
                    wardrobeViewHelper.AddOnsView.ScrollToTop();
                    break;
                }

                case WardrobeActionType.OpenItemUrl:
                {
                    // Link requests are relayed here by the categories state, with a
                    // CategoryBitmapData holding both the category and the add-on to preview.
                    Utils.Assert.State(callerState == wardrobeViewHelper.CategoriesState,
                        "Invalid caller state " + callerState);

                    var data = actionObject as CategoryBitmapData;
                    Utils.Assert.NotNull(data, "Unexpected data type for state: " + callerState);

                    // Add-on data will be bind in WardrobeAdd-onsView.ShowAddOnsView
                    if (data != null)
                    {
                        var categoryItem = data.CategoryItem;

                        Utils.Assert.NotNull(categoryItem, "Category item should not be null");

                        // The list is filled before the preview opens, so a later Back from the
                        // preview (ShowAddOnsView) finds this category's items already in place.
                        wardrobeViewHelper.SelectedCategory = categoryItem;
                        var itemList = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(categoryItem);
                        wardrobeViewHelper.AddOnsView.UpdateView(categoryItem.Title, itemList);
                        wardrobeViewHelper.AddOnsView.ScrollToTop();

                        // Go directly to preview
                        wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.AddOnPreviewState,
                            WardrobeAction.FORWARD, data.AddOnItem);
                    }
                    return;
                }

                case WardrobeActionType.Back:

                    // Back pressed on this screen clears the selection and hands the same action
                    // to the categories state, which accepts Back coming from this state.
                    if (callerState == this)
                    {
                        wardrobeViewHelper.SelectedCategory = null;
                        wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.CategoriesState, action);
                    }
                    else
                    {
                        // Example: Forward with a ShowIndexList false category goes straight to
                        // preview; Back there arrives here with the preview as caller and is
                        // passed on to the categories state, because no list was shown.
                        if (wardrobeViewHelper.SelectedCategory.AddOnCategory.ShowIndexList == false
                            && callerState == wardrobeViewHelper.AddOnPreviewState)
                        {
                            wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.CategoriesState, action);
                        }
                        else
                        {
                            // Any other Back must come from the preview or buy-coins state and
                            // re-shows this add-ons list.
                            Utils.Assert.State(callerState == wardrobeViewHelper.AddOnPreviewState ||
                                               callerState == wardrobeViewHelper.BuyGCState,
                                "Invalid caller state " + callerState);

                            wardrobeViewHelper.ShowAddOnsView();
                        }
                    }
                    break;

                case WardrobeActionType.Close:
                    // Close is allowed only from this state and is relayed to the main state.
                    Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
                    wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.MainState, action);
                    break;

                default:
                    // Actions with no case here are passed to ThrowOnUnknownAction.
                    ThrowOnUnknownAction(action, callerState, wardrobeViewHelper.StateManager);
                    break;
            }
        }

        /// <summary>
        /// Immutable pair of a category and one of its add-ons, used as the action object for
        /// OpenItemUrl. Both properties are set only by the constructor.
        /// </summary>
        internal class CategoryBitmapData
        {
            public WardrobeCategoryItem CategoryItem { get; private set; }
            public WardrobeAddOnItem AddOnItem { get; private set; }

            public CategoryBitmapData(WardrobeCategoryItem categoryItem, WardrobeAddOnItem addOnItem)
            {
                CategoryItem = categoryItem;
                AddOnItem = addOnItem;
            }
        }
    }
}
