/*
 * UI state that pages through previews of the add-ons in the selected category. In OnAction, the
 * base first refreshes the coin balance, then HandleAddOnActions takes shared add-on actions such
 * as buy, install and equip, and only the remaining actions are handled here. Forward stores the
 * calling state so that a later Back from this state can return to it. ShareAddon sends the page's
 * preview bitmap to the share state. Branches that end with break fall through to ShowPreviewView;
 * branches that return do not. OnEvent keeps the preview pages in step with purchases, sales and
 * newly added add-ons.
 */
using System;
using System.Collections.Generic;

using Renrebex.UI.State;
using Renrebex.FunNetwork;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.TalkingFriends.Wardrobe.View;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers {
	using Renrebex.WinUtils;
	using Utils = Renrebex.WinUtils.Utils;
	
	public class WardrobeAddOnPreviewState : WardrobeUiState {

		private const int EventAddOnAdded = CommonEvents.ADDONS_ADDED;
		private const int EventAddOnStateChanged = CommonEvents.ADDONS_CHANGED;
			
		/// <summary>
		/// The state that last forwarded here, either AddOnsState or XLargeMainState; it stays null
		/// until the first Forward.
		/// </summary>
		private UiState forwardFrom;
		
		public override void UpdateCurrencyBalance(int newBalance) {
			wardrobeViewHelper.AddOnPreviewView.UpdateGoldCoinBalance(newBalance);
		}

		public override void OnAction(UiAction action, Object actionObject, UiState callerState) {
			base.OnAction(action, actionObject, callerState);
			
			WardrobeAction wardrobeAction = (WardrobeAction) action;
			// When the base helper handles the action, this method stops here and the preview view
			// is not shown again.
			if (HandleAddOnActions(wardrobeAction, actionObject, callerState)) {
				return;
			}
				
			switch (wardrobeAction.Type) {
				
				case WardrobeActionType.Forward: {
					Utils.Assert.State(callerState == wardrobeViewHelper.AddOnsState ||
							callerState == wardrobeViewHelper.XLargeMainState, "Invalid caller state " + callerState);
					// Recorded so that a Back fired by this state returns to whichever screen
					// opened the preview.
					forwardFrom = callerState;
					ShowItem((WardrobeAddOnItem) actionObject, false);
					break;
				}
				
				case WardrobeActionType.Back: {
					// Back from this state's own view is forwarded to the origin, and the return
					// skips the ShowPreviewView call at the end.
					if (callerState == this) {
						wardrobeViewHelper.StateManager.FireAction(forwardFrom, action);
						return;
					}
					// Back from the share or buy-coins child state only asserts the caller, then
					// breaks to ShowPreviewView, which brings the preview back.
					Utils.Assert.State(callerState == wardrobeViewHelper.ShareState ||
							callerState == wardrobeViewHelper.BuyGCState, "Invalid caller state " + callerState);
					break;
				}
				
				case WardrobeActionType.Close: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.MainState, action);
					return;
				}
				
				case WardrobeActionType.ShareAddon: {	
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					WardrobeAddOnItem addOnItem = (WardrobeAddOnItem) actionObject;
					
					Renrebex.TalkingFriends.Wardrobe.View.WardrobeAddOnPreviewPageView addOnPreviewPageView 
							= wardrobeViewHelper.AddOnPreviewView.GetPreviewPageForItem(addOnItem, true);
					// If no page exists for the item, the share request is dropped.
					if (addOnPreviewPageView == null) {
						return;
					}
					// If the bitmap is not ready yet, the page is refreshed and nothing is shared
					// on this request.
					if (addOnPreviewPageView.PreviewImage == null) {
						addOnPreviewPageView.UpdateView(addOnItem);
						return;
					}

					WardrobeAddOnImageShareState.AddOnBitmapData data =
							new WardrobeAddOnImageShareState.AddOnBitmapData(
									addOnItem, addOnPreviewPageView.PreviewImage);
					// Logging happens after the share state has been fired, and it records the
					// add-on id.
					wardrobeViewHelper.StateManager.FireAction(wardrobeViewHelper.ShareState, WardrobeAction.FORWARD, data);
					AnalyticsLogger.LogEvent ("AddonShare", "addon", addOnItem.AddOn.Id);
				
					return;
				}
				
				default: {
					ThrowOnUnknownAction(action, callerState, wardrobeViewHelper.StateManager);
					return;
				}
			}
			
			// Reached only by Forward and by Back from a child state.
			wardrobeViewHelper.ShowPreviewView();
		}

		public override void OnEvent(int eventId, Object eventData) {
			base.OnEvent(eventId, eventData);
			
			switch (eventId) {
				// Only when the "my items" category is selected: an add-on that has just become
				// bought gets a page, and one that is no longer bought loses its page. For
				// example, selling the last owned add-on leaves GetAddOnsForCategory with 0 items,
				// so BACK is fired and the remaining events in the list are not processed.
				case EventAddOnStateChanged: {
					IList<AddOnChangeEvent> addOnChangeEvents = (IList<AddOnChangeEvent>) eventData;

					foreach (AddOnChangeEvent changeEvent in addOnChangeEvents) {
						AddOn addOn = changeEvent.AddOn;
						WardrobeAddOnItem item = wardrobeViewHelper.WardrobeItems.GetAddOnItem(addOn);
						WardrobeCategoryItem selectedCategory = wardrobeViewHelper.SelectedCategory;
						if (selectedCategory == wardrobeViewHelper.WardrobeItems.GetMyItemsCategory()) {
							if (!changeEvent.PreviousState.IsBought() && addOn.State.IsBought()) {
								wardrobeViewHelper.AddOnPreviewView.AddItemView(item);
							} else if (changeEvent.PreviousState.IsBought() && !addOn.State.IsBought()) {
								IList<WardrobeAddOnItem> items = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(selectedCategory);
								if (items.Count == 0) {
									wardrobeViewHelper.StateManager.FireAction(WardrobeAction.BACK);
									return;
								}
								
								wardrobeViewHelper.AddOnPreviewView.RemoveItemView(item);
							}
						}
						// Runs for every change event, including those outside the "my items"
						// category and just after a page was added or removed.
						wardrobeViewHelper.AddOnPreviewView.UpdateItemView(item);
					}
					break;
				}

				case EventAddOnAdded: {
					AddOn addOn = (AddOn) eventData;
					WardrobeAddOnItem item = wardrobeViewHelper.WardrobeItems.GetAddOnItem(addOn);
					WardrobeCategoryItem selectedCategory = wardrobeViewHelper.SelectedCategory;
					// A newly added add-on gets a page only if its category map contains the id of
					// the selected category.
					if (addOn.CategoryMap.ContainsKey(selectedCategory.Id)) {
						wardrobeViewHelper.AddOnPreviewView.AddItemView(item);
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Prices are made clickable on every call. When goingBack is true the view is rebuilt from
		/// the item list alone, and otherwise it is also given the item to show.
		/// </summary>
		private void ShowItem(WardrobeAddOnItem addOnItem, bool goingBack) {
		IList<WardrobeAddOnItem> items = wardrobeViewHelper.WardrobeItems.GetAddOnsForCategory(wardrobeViewHelper.SelectedCategory);
			wardrobeViewHelper.AddOnPreviewView.SetPriceLineClickable(true);
			         
			if (goingBack) {
				wardrobeViewHelper.AddOnPreviewView.UpdateView(items);
			} else {
				wardrobeViewHelper.AddOnPreviewView.UpdateView(items, addOnItem);
			}
		}
	}
}
