/*
 * Defines a closed set of wardrobe actions, each a single static instance paired with one
 * WardrobeActionType value. The private constructor means no other instances can exist, so
 * comparing actions by reference, as UiStateManager does with BackAction, matches exactly when the
 * kinds match. States that need a switch over the kind read it through Type instead.
 */
using System;

namespace Renrebex.UI.State {
	/// <summary>
	/// Wardrobe actions: one shared instance per WardrobeActionType, which states read through Type.
	/// </summary>
	public class WardrobeAction : UiAction {
		/// <summary>
		/// Each field is created once when the class is first used. Code must pass these fields and
		/// never build new ones, or reference comparisons will fail.
		/// </summary>
		public static readonly WardrobeAction FORWARD = new WardrobeAction(WardrobeActionType.Forward);
		public static readonly WardrobeAction FORWARD_CHILD = new WardrobeAction(WardrobeActionType.ForwardChild);
		public static readonly WardrobeAction BACK = new WardrobeAction(WardrobeActionType.Back);
		public static readonly WardrobeAction CLOSE = new WardrobeAction(WardrobeActionType.Close);
		public static readonly WardrobeAction FORWARD_DIRECT = new WardrobeAction(WardrobeActionType.ForwardDirect);
		public static readonly WardrobeAction OPEN_CATEGORY = new WardrobeAction(WardrobeActionType.OpenCategory);
		public static readonly WardrobeAction OPEN_ADDON = new WardrobeAction(WardrobeActionType.OpenAddon);
		public static readonly WardrobeAction BUY_ADDON = new WardrobeAction(WardrobeActionType.BuyAddon);
		public static readonly WardrobeAction INSTALL_ADDON = new WardrobeAction(WardrobeActionType.InstallAddon);
		public static readonly WardrobeAction UPDATE_ADDON = new WardrobeAction(WardrobeActionType.UpdateAddon);
		public static readonly WardrobeAction EQUIP_ADDON = new WardrobeAction(WardrobeActionType.EquipAddon);
		public static readonly WardrobeAction UNEQUIP_ADDON = new WardrobeAction(WardrobeActionType.UnequipAddon);
		public static readonly WardrobeAction RECYCLE_ADDON = new WardrobeAction(WardrobeActionType.RecycleAddon);
		public static readonly WardrobeAction SHARE_ADDON = new WardrobeAction(WardrobeActionType.ShareAddon);
		public static readonly WardrobeAction OPEN_BUY_GC = new WardrobeAction(WardrobeActionType.OpenBuyGc);
		public static readonly WardrobeAction OPEN_BUY_GC_CHILD = new WardrobeAction(WardrobeActionType.OpenBuyGcChild);
		public static readonly WardrobeAction BUY_GC_ITEM = new WardrobeAction(WardrobeActionType.BuyGcItem);
		public static readonly WardrobeAction OPEN_OFFERS = new WardrobeAction(WardrobeActionType.OpenOffers);
		public static readonly WardrobeAction OFFER_CLICK = new WardrobeAction(WardrobeActionType.OfferClick);
		public static readonly WardrobeAction OPEN_ITEM_URL = new WardrobeAction(WardrobeActionType.OpenItemUrl);
		public static readonly WardrobeAction JUMP_TO_OFFERS = new WardrobeAction(WardrobeActionType.JumpToOffers);

		/// <summary>
		/// Set only by the constructor, so an instance's kind never changes after it is created.
		/// </summary>
		public WardrobeActionType Type { get; private set; }

		/// <summary>
		/// The base name is the enum member's name, so UiAction.ToString on FORWARD_CHILD returns
		/// "ForwardChild".
		/// </summary>
		private WardrobeAction(WardrobeActionType type) : base(type.ToString()) {
			Type = type;
		}
	}
}
