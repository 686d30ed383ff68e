/*
 * Abstract base for wardrobe screens. On every action it refreshes the coin balance, and on
 * balance-change events it refreshes it again while the state is entered. Subclasses call
 * HandleAddOnActions or HandleBuyCurrencyActions from their own OnAction; these return true when
 * they consumed the action. Every action they handle asserts that the caller is this state.
 * WardrobeViewHelper must be assigned before any action or event arrives.
 */
using System;

using Renrebex.UI.State;
using Renrebex.Utils;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.TalkingFriends.Wardrobe.View;

namespace Renrebex.TalkingFriends.Wardrobe.Controllers {
	using Renrebex.WinUtils;
	using Utils = Renrebex.WinUtils.Utils;

	public abstract class WardrobeUiState : UiState, IEventListener	{

		private const int EventBalanceChanged = CommonEvents.VCA_BALANCE_CHANGED;

		protected WardrobeViewHelper wardrobeViewHelper;

		public WardrobeViewHelper WardrobeViewHelper {
			get {
				return wardrobeViewHelper;
			}
			set {
				this.wardrobeViewHelper = value;
			}
		}

		/// <summary>
		/// Subclasses that call this first, as the preview state does, show the account balance
		/// current at the time of each action.
		/// </summary>
		public override void OnAction(UiAction action, Object actionObject, UiState callerState) {
			UpdateCurrencyBalance(
					wardrobeViewHelper.VcaManager.Account.Balance);
		}

		public virtual void OnEvent(int eventId, Object eventData) {	
			// The early return only leaves this method, so a subclass that calls base.OnEvent
			// still runs its own switch when the state is not entered.
			if (!Entered) {
				return;
			}
			
			switch (eventId) {
				case EventBalanceChanged: {
					// Assumes that balance-change events always carry a VcaBalanceChangeEvent,
					// because the cast throws otherwise.
					VcaBalanceChangeEvent changeEvent = (VcaBalanceChangeEvent) eventData;
					UpdateCurrencyBalance(changeEvent.Balance);
					break;
				}
			}
		}

		public abstract void UpdateCurrencyBalance(int newBalance);

		/// <summary>
		/// Both cases forward the action object to the buy-coins state unchanged, as either FORWARD
		/// or FORWARD_CHILD; any other action type returns false.
		/// </summary>
		protected bool HandleBuyCurrencyActions(WardrobeAction action, Object actionObject, UiState callerState) {
			switch (action.Type) 			{
				case WardrobeActionType.OpenBuyGc: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.StateManager.FireAction(
							wardrobeViewHelper.BuyGCState, 
							WardrobeAction.FORWARD, actionObject);
					return true;
				}
				
				case WardrobeActionType.OpenBuyGcChild: {
					
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.StateManager.FireAction(
							wardrobeViewHelper.BuyGCState, 
							WardrobeAction.FORWARD_CHILD, actionObject);
					return true;
				}
			}
			return false;
		}
		
		protected bool HandleAddOnActions(WardrobeAction action, Object actionObject, UiState callerState) {
			switch (action.Type) {
				case WardrobeActionType.OpenAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.StateManager.FireAction(
							wardrobeViewHelper.AddOnPreviewState, 
							WardrobeAction.FORWARD, actionObject);
					return true;
				}
				
				// When the balance covers the add-on it is bought; otherwise the buy-coins state
				// is opened with the AddOn itself, not the WardrobeAddOnItem, as its payload.
				case WardrobeActionType.BuyAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					AddOn addOn = ((WardrobeAddOnItem) actionObject).AddOn;
					if (wardrobeViewHelper.VcaManager.HasEnoughCurrencyToBuy(addOn)) {
						wardrobeViewHelper.AddOnManager.BuyAddOn(addOn);
	
						// The state is checked after BuyAddOn, so it reflects the purchase.
						// Installation starts at once only when the add-on is ready to install and
						// an internet connection is available.
						if (addOn.State.IsReadyToInstall() && CommonUtils.IsInternetConnectionAvailable()) {
							wardrobeViewHelper.AddOnManager.InstallAddOn(addOn);
						}
					} else {
						wardrobeViewHelper.StateManager.FireAction(
								wardrobeViewHelper.BuyGCState,
								WardrobeAction.FORWARD, addOn);
					}
					return true;
				}
				case WardrobeActionType.InstallAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.AddOnManager.InstallAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					return true;
				}
				case WardrobeActionType.UpdateAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.AddOnManager.UpdateAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					return true;
				}
				case WardrobeActionType.EquipAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.AddOnManager.EnableAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					return true;
				}
				case WardrobeActionType.UnequipAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.AddOnManager.DisableAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					return true;
				}
				// Sell runs before delete, and both are given the same add-on.
				case WardrobeActionType.RecycleAddon: {
					Utils.Assert.State(callerState == this, "Invalid caller state " + callerState);
					wardrobeViewHelper.AddOnManager.SellAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					wardrobeViewHelper.AddOnManager.DeleteAddOn(
							((WardrobeAddOnItem) actionObject).AddOn);
					return true;
				}
				
				// Delegating here lets a subclass handle both the add-on actions and the buy-coins
				// actions with a single call.
				case WardrobeActionType.OpenBuyGc:
				case WardrobeActionType.OpenBuyGcChild: {
					return HandleBuyCurrencyActions(action, actionObject, callerState);
				}
			}
			return false;
		}
	}
}
