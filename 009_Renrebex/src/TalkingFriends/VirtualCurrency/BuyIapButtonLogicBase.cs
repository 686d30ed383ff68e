/*
 * Drives one virtual-currency pack button: Update fills its banner, amount text and icon from the
 * bound buy item, and Clicked runs the action for the pack's type. Init only calls Update, so the
 * first render and later refreshes take the same path. The icons are static, built once and shared
 * by every button. Subclasses override Update and Clicked and call these base versions for the
 * types they don't handle. The hosting view is reached through buyViewLogic.
 */
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.UI;
using Renrebex.Utils;
using Renrebex.XAML;
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using System.Text.RegularExpressions;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class BuyIapButtonLogicBase : IBuyIapButtonLogic
	{
		/// <summary>
		/// Created once when the type initializes and shared by every button; subclasses add their
		/// own icons through LibIcon.
		/// </summary>
		public static ImageSource IAP_ICON_FB_LIKE = LibIcon("wardrobe_buy_gc_fb_like_icon.png");
		public static ImageSource IAP_ICON_NEWSLETTER = LibIcon("wardrobe_buy_gc_mailing_icon.png");
		public static ImageSource IAP_ICON_YOUTUBE_SUBSCRIBE = LibIcon("wardrobe_buy_gc_yt_subscribe_icon.png");
		public static ImageSource IAP_ICON_PUSH_NOTIFICATION = LibIcon("wardrobe_buy_gc_push_icon.png");
		public static ImageSource IAP_ICON_OFFER = LibIcon("wardrobe_buy_gc_offer_icon.png");
		public static ImageSource IAP_ICON_CLIP = LibIcon("wardrobe_buy_gc_video_ad_icon.png");
		public static ImageSource IAP_ICON_OFFERWALL = LibIcon("toothpaste_purchase_offer_wall.png");

		/// <summary>
		/// Builds a bitmap from a path under the Images folder, resolved by
		/// CommonUtils.CreatePlatformUri with "TalkingFriends" as its second argument.
		/// </summary>
		protected static BitmapImage LibIcon(string iconFilename)
		{
			Uri iconUri = CommonUtils.CreatePlatformUri("/Images/" + iconFilename, "TalkingFriends");
			return new BitmapImage(iconUri);
		}

		private VirtualCurrencyBuyItem buyItem;
		protected IBuyIapViewLogic buyViewLogic;

		public BuyIapButtonLogicBase(VirtualCurrencyBuyItem buyItem, IBuyIapViewLogic buyViewLogic)
		{
			this.buyItem = buyItem;
			this.buyViewLogic = buyViewLogic;
		}

		/// <summary>
		/// Asks the host view to drop this item and does nothing when there is no view logic.
		/// </summary>
		protected virtual void RemoveItem(VirtualCurrencyBuyItem buyItem)
		{
			if (buyViewLogic != null)
			{
				buyViewLogic.RemoveItem(buyItem);
			}
		}

		public virtual void Init(BuyIapButton button)
		{
			Update(button);
		}

		public virtual void Update(BuyIapButton button)
		{
			// A null price marks a pack that costs nothing, so the banner shows the localized free
			// label instead.
			string specialPrice = buyItem.Price;

			if (specialPrice == null)
			{
				button.BannerText = LocalizationManager.WardrobeBuyGcFree;
			}
			else
			{
				button.BannerText = specialPrice;
			}

			// The G format on an int prints plain digits with no grouping, so 1500 stays "1500".
			string numberFormat = "G";

			int? amount = buyItem.Amount;
			string amountString = string.Empty;

			// With no Amount, Text keeps its earlier value and amountString stays empty, so
			// OfferWall text later becomes just "+".
			if (amount.HasValue)
			{
				amountString = NumberFormatter.Format(amount.Value);
				button.Text = amountString;
			}

			string amountText = buyItem.AmountText;

			if (amountText != null)
			{
				try
				{
					// Each run of digits is parsed and printed again, so "007 coins" becomes "7
					// coins". A run too long for an int, such as 99999999999, fails TryParse and
					// is kept as written.
					Regex pattern = new Regex("(\\d+)");

					string input = amountText;

					amountText = pattern.Replace(input, m =>
						{
							var value = m.Groups[1].ToString();
							int amountInt;
							return Int32.TryParse(value, out amountInt) ? amountInt.ToString(numberFormat) : value;
						});

					button.Text = amountText;
				}
				catch (Exception)
				{
					// If the replacement throws, amountText still holds the unchanged original,
					// and that is shown.
					button.Text = amountText;
				}
			}

			// pack type specifics
			var pack = buyItem.Pack;
			button.ShowCurrencyIcon = true;
			// Paid packs show the additional text and free ones hide it.
			button.ShowAdditionalText = !pack.IsFree;

			// Runs after the amount steps, so the text set per type below overrides them. Types
			// without a case keep whatever icon the button already had.
			switch (pack.PackType)
			{
				case VirtualCurrencyPackType.FacebookLike:
					button.IconSource = IAP_ICON_FB_LIKE;
					break;
				case VirtualCurrencyPackType.SubscribeToNewsletter:
					button.IconSource = IAP_ICON_NEWSLETTER;
					break;
				case VirtualCurrencyPackType.SubscribeToPush:
					button.IconSource = IAP_ICON_PUSH_NOTIFICATION;
					break;
				case VirtualCurrencyPackType.YoutubeSubscribe:
					button.IconSource = IAP_ICON_YOUTUBE_SUBSCRIBE;
					// YouTube packs replace the price banner set earlier with the subscribe label.
					button.BannerText = LocalizationManager.WardrobeBuyGcSubscribe;
					break;
				case VirtualCurrencyPackType.Clip:
					button.IconSource = IAP_ICON_CLIP;
					break;
				case VirtualCurrencyPackType.Offer:
					button.IconSource = IAP_ICON_OFFER;
					// Offer ignores the item amount and always shows "1+".
					string amountS = 1.ToString(numberFormat);
					button.Text = amountS + "+";
					break;
				case VirtualCurrencyPackType.OfferWall:
					button.IconSource = IAP_ICON_OFFERWALL;
					button.Text = amountString + "+";
					break;
				case VirtualCurrencyPackType.DailyReminder:
					// DailyReminder drops any AmountText result and shows only the formatted
					// Amount, which is empty when Amount is null.
					button.Text = amountString;
					break;
			}

			// The pattern matches a backslash followed by the letter n, not a newline character,
			// so each such two-character escape in the text becomes a space.
			Regex r = new Regex("(\\\\n)");
			button.Text = r.Replace(button.Text, " ");
		}

		public virtual async System.Threading.Tasks.Task Clicked()
		{
			VirtualCurrencyPack pack = buyItem.Pack;
			// Network-dependent types are checked first. Without a connection the dialog is shown
			// and no action runs.
			switch (pack.PackType)
			{
				case VirtualCurrencyPackType.FacebookLike:
				case VirtualCurrencyPackType.YoutubeSubscribe:
				case VirtualCurrencyPackType.SubscribeToPush:
				case VirtualCurrencyPackType.OfferWall:
					if (!CommonUtils.IsInternetConnectionAvailable())
					{
						await CommonUtils.ShowNoInternetDialogAsync();
						return;
					}
					break;
			}

			// Types with no case here, such as SubscribeToPush and OfferWall, do nothing beyond
			// the connectivity check.
			switch (pack.PackType)
			{
				case VirtualCurrencyPackType.DailyReminder:
					{
						await DailyReminderManager.Current.OpenDailyReminderPopupAsync();
						break;
					}
				case VirtualCurrencyPackType.FacebookLike:
					{
						RemoveItem(buyItem);
						break;
					}
				case VirtualCurrencyPackType.YoutubeSubscribe:
					{
						// Asks the virtual currency view to close, passing false as the event
						// argument.
						EventBus.Instance.FireEvent(EventTypes.CloseVirtualCurrencyView, false);
						break;
					}
				case VirtualCurrencyPackType.Clip:
					{
						RemoveItem(buyItem);
						break;
					}
			}
		}
	}
}
