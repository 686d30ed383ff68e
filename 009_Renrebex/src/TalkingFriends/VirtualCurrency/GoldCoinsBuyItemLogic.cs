/*
 * Specializes the pack button for the Stack, Pouch, Bag, Chest and Vault gold coin packs and
 * passes every other pack type to the base logic. Update lets the base fill the banner and text
 * first, then sets the coin icon, since the base switch has no case for these types. Clicked
 * checks connectivity and then billing availability before handing the pack to the purchase
 * helper.
 */
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.UI;
using Renrebex.Utils;
using Renrebex.XAML;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class GoldCoinsBuyItemLogic : BuyIapButtonLogicBase
	{
		/// <summary>
		/// Coin icons come from the consumables subfolder of Images and are shared by every button
		/// of this type.
		/// </summary>
		public static ImageSource IAP_ICON_GOLDCOINS_STACK = BuyIapButtonLogicBase.LibIcon("consumables/wardrobe_buy_gc_stack_icon.png");
		public static ImageSource IAP_ICON_GOLDCOINS_POUCH = BuyIapButtonLogicBase.LibIcon("consumables/wardrobe_buy_gc_pouch_icon.png");
		public static ImageSource IAP_ICON_GOLDCOINS_BAG = BuyIapButtonLogicBase.LibIcon("consumables/wardrobe_buy_gc_bag_icon.png");
		public static ImageSource IAP_ICON_GOLDCOINS_CHEST = BuyIapButtonLogicBase.LibIcon("consumables/wardrobe_buy_gc_chest_icon.png");
		public static ImageSource IAP_ICON_GOLDCOINS_VAULT = BuyIapButtonLogicBase.LibIcon("consumables/wardrobe_buy_gc_vault_icon.png");

		/// <summary>
		/// Own copy of the item, since the base class keeps its field private.
		/// </summary>
		private VirtualCurrencyBuyItem buyItem;
		private VirtualCurrencyPurchaseHelper purchaseHelper;

		public GoldCoinsBuyItemLogic(VirtualCurrencyBuyItem buyItem, IBuyIapViewLogic buyViewLogic, VirtualCurrencyPurchaseHelper purchaseHelper) : base(buyItem, buyViewLogic)
		{
			this.buyItem = buyItem;
			this.purchaseHelper = purchaseHelper;
		}

		public override void Update(BuyIapButton button)
		{
			base.Update(button);
			var pack = buyItem.Pack;

			// pack type specifics
			switch (pack.PackType)
			{
				case VirtualCurrencyPackType.Stack:
					button.IconSource = IAP_ICON_GOLDCOINS_STACK;
					break;
				case VirtualCurrencyPackType.Pouch:
					button.IconSource = IAP_ICON_GOLDCOINS_POUCH;
					break;
				case VirtualCurrencyPackType.Bag:
					button.IconSource = IAP_ICON_GOLDCOINS_BAG;
					break;
				case VirtualCurrencyPackType.Chest:
					button.IconSource = IAP_ICON_GOLDCOINS_CHEST;
					break;
				case VirtualCurrencyPackType.Vault:
					button.IconSource = IAP_ICON_GOLDCOINS_VAULT;
					break;
			}
		}

		public override async System.Threading.Tasks.Task Clicked()
		{
			VirtualCurrencyPack pack = buyItem.Pack;
			switch (pack.PackType)
			{
				case VirtualCurrencyPackType.Stack:
				case VirtualCurrencyPackType.Pouch:
				case VirtualCurrencyPackType.Bag:
				case VirtualCurrencyPackType.Chest:
				case VirtualCurrencyPackType.Vault:
					{
						// Without a connection a billing error message is shown instead of the
						// base class's no-internet dialog, and no purchase starts.
						if (!CommonUtils.IsInternetConnectionAvailable())
						{
							await SystemDialog.ShowAsync("", LocalizationManager.BillingErrorMsg3, LocalizationManager.Ok);
							return;
						}
						break;
					}
				default:
					{
						// Other types run the base click flow, including its own connectivity
						// check, and then return.
						await base.Clicked();
						return;
					}
			}

			// Billing must be available before buying; otherwise an error dialog is shown and the
			// click ends.
			if (!purchaseHelper.PurchaseManager.IsBillingAvailable())
			{
				await SystemDialog.ShowAsync(LocalizationManager.BillingErrorTitle1, LocalizationManager.BillingErrorMsg1, LocalizationManager.Ok);
				return;
			}

			switch (buyItem.Pack.PackType)
			{
				case VirtualCurrencyPackType.Stack:
				case VirtualCurrencyPackType.Pouch:
				case VirtualCurrencyPackType.Bag:
				case VirtualCurrencyPackType.Chest:
				case VirtualCurrencyPackType.Vault:
					{
						// The helper receives the pack, not the buy item.
						purchaseHelper.Buy(pack);
						break;
					}
				default:
					{
						await base.Clicked();
						break;
					}
			}
		}
	}
}
