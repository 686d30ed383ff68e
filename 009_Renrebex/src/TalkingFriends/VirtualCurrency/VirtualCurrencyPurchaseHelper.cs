/*
 * Credits and removes virtual currency for packs, offers and store purchases, driven by event-bus
 * notifications and by direct calls. Purchase-state events become a Base64 receipt string and go
 * to the subclass's OnPurchase, which usually calls RewardPack. RewardPack (free packs only),
 * SeizePack and RewardOffer park their input in a shared queue while a manager they need is not
 * ready, and ProcessEnqueuedItems replays it later. Each balance change ends in ShowBubble.
 * ShowBubble either shows a popup or accumulates amounts until TriggerPendingBubble turns popups
 * on.
 */
using System.Collections.Generic;
using System.Text;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Iap;
using Renrebex.Utils;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Utils;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.WinUtils.Log;
using Renrebex.XAML;
using System;
using System.Runtime.CompilerServices;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	/// <summary>
	/// A helper class for purchasing and rewarding items in Gold coins/Talking Tom coins/Talking Angela coins and
	/// converting pack IDs to appropriate wards amounts.
	/// </summary>
	public abstract class VirtualCurrencyPurchaseHelper : IEventListener {
		protected const String TAG = "VirtualCurrencyPurchaseHelper";

		/// <summary>
		/// Item key used for amount lookups when callers name none.
		/// </summary>
		protected readonly String defaultItemId;

		protected readonly EventBus eventBus;
		protected readonly IPurchaseManager purchaseManager;
		protected readonly VcaManager vcaManager;
		protected readonly IapPackManager iapPackManager;

		/// <summary>
		/// One-time packs for social and subscription rewards. The subclass sets them before these
		/// events arrive, because the event handlers pass them straight to RewardPack and
		/// SeizePack.
		/// </summary>
		protected VirtualCurrencyPack FacebookLikePack { get; set; }
		protected VirtualCurrencyPack PushNotificationPack { get; set; }
		protected VirtualCurrencyPack NewsletterSubscriptionPack { get; set; }
		protected VirtualCurrencyPack TwitterFollowPack { get; set; }
		protected VirtualCurrencyPack YoutubeSubscriptionPack { get; set; }
		/// <summary>
		/// Pending pack rewards, offer rewards and seizures, created on first use. As a set it
		/// holds the same object once, compared by reference. Entries stay until a replay of them
		/// returns false.
		/// </summary>
		private ISet<Object> goldCoinsQueue;

		/// <summary>
		/// While false, bubble amounts are summed into the pending fields below instead of being
		/// shown.
		/// </summary>
		private bool bubbleEnabled;
		private int pendingBubbleAmount;
		private bool pendingBubbleIsFree = true;
		private BitmapImage pendingBubbleAppIcon;

		public event EventHandler IapPurchased;
		/// <summary>
		/// Guards ProcessEnqueuedItems against a second replay while one is running.
		/// </summary>
		public bool isProcessing;

		public VirtualCurrencyPurchaseHelper(string defaultItemId, IPurchaseManager purchaseManager, VcaManager vcaManager, IapPackManager iapPackManager) {
			this.defaultItemId = defaultItemId;
			eventBus = EventBus.Instance;
			this.purchaseManager = purchaseManager;
			this.vcaManager = vcaManager;
			this.iapPackManager = iapPackManager;

			Renrebex.WinUtils.Utils.Assert.NotNull(purchaseManager, "purchaseManager must not be null");
			Renrebex.WinUtils.Utils.Assert.NotNull(vcaManager, "vcaManager must not be null");
			Renrebex.WinUtils.Utils.Assert.NotNull(iapPackManager, "iapPackManager must not be null");

			// Registration comes after the null checks, so the managers are verified before any
			// event can reach this listener.
			eventBus.AddListener(-9, this);
			eventBus.AddListener(-202, this);
			eventBus.AddListener(-150, this);
			eventBus.AddListener(-152, this);
			eventBus.AddListener(-153, this);
		}

		protected abstract VirtualCurrencyPack CreatePackForIapId(string iapId);

		public IapPackManager IapPackManager { get { return iapPackManager; } }
		public IPurchaseManager PurchaseManager { get { return purchaseManager; } }
		public VcaManager VcaManager { get { return vcaManager; } }
		
		public bool IsBillingAvailable { get { return purchaseManager.IsBillingAvailable(); } }
		/// <summary>
		/// With no purchase manager, ads are shown. Otherwise they are shown only to users the
		/// purchase manager does not report as IAP users.
		/// </summary>
		public virtual bool ShouldShowAds() {
			if (purchaseManager == null)
				return true;

			return !purchaseManager.IsIapUser();
		}

		public bool IsReady { get { return iapPackManager.IsReady && vcaManager.IsReady; } }

		/// <summary>
		/// Replays queued items through the same methods that queued them. A handler returns false
		/// once it has applied or refused the item, and that item is removed. Items whose handler
		/// returns true stay queued for the next call.
		/// </summary>
		public void ProcessEnqueuedItems() {
			// Only the check-and-set is locked; a caller that finds a replay running returns
			// immediately.
			lock (this) {
				if (isProcessing)
					return;

				isProcessing = true;
			}

			HashSet<Object> itemsToRemove = null;
			try {
				if (CollectionUtils.IsEmpty(goldCoinsQueue))
					return;

				// Removal waits for finally because the set can't be changed while it is being
				// enumerated.
				itemsToRemove = new HashSet<Object>();
				foreach (var item in goldCoinsQueue) {
					bool ret;
					if (item is VirtualCurrencyPackReward) {
						var reward = (VirtualCurrencyPackReward)item;
						ret = RewardPack(reward);
					}
					else if (item is VirtualCurrencyOfferReward) {
						var reward = (VirtualCurrencyOfferReward)item;
						ret = RewardOffer(reward);
					}
					else if (item is VirtualCurrencyPackSeizure) {
						var seizure = (VirtualCurrencyPackSeizure)item;
						ret = SeizePack(seizure);
					}
					else {
						throw new ArgumentException("Unknown object " + item);
					}

					if (ret == false) {
						itemsToRemove.Add(item);
					}
				}
			} catch (Exception) {
			} finally {
				// Items collected before an exception are still removed, and the running flag is
				// cleared on every exit.
				if (itemsToRemove != null) {
					foreach (var item in itemsToRemove) {
						goldCoinsQueue.Remove(item);
					}
				}

				isProcessing = false;
			}
		}

		public void CheckForChangedPurchases() {
		}

		public String GetPackPrice(VirtualCurrencyPack pack) {
			return iapPackManager.GetPrice(pack.Id);
		}

		public int? GetPackItemAmount(VirtualCurrencyPack pack) {
			return GetPackItemAmount(pack, null);
		}

		public int? GetPackItemAmount(VirtualCurrencyPack pack, String bonusId) {
			return GetPackItemAmount(pack, bonusId, defaultItemId);
		}

		/// <summary>
		/// With a bonus, the lookup key is the pack id, a dash, then the bonus id: pack "coins"
		/// with bonus "x2" becomes "coins-x2".
		/// </summary>
		public int? GetPackItemAmount(VirtualCurrencyPack pack, String bonusId, String itemId) {
			if (String.IsNullOrEmpty(bonusId)) {
				return iapPackManager.GetAmount(pack.Id, itemId);
			}
			else {
				return iapPackManager.GetAmount(pack.Id + "-" + bonusId, itemId);
			}
		}

		public String GetPackItemAmountText(VirtualCurrencyPack pack) {
			return GetPackItemAmountText(pack, defaultItemId);
		}

		public String GetPackItemAmountText(VirtualCurrencyPack pack, String itemId) {
			return iapPackManager.GetAmountText(pack.Id, itemId);
		}

		public void Buy(VirtualCurrencyPack pack) {
			purchaseManager.Buy(pack.Id, null);
		}

		public bool RewardPack(VirtualCurrencyPack pack) {
			return RewardPack(new VirtualCurrencyPackReward(pack, null, null));
		}

		/// <summary>
		/// Returns true when the reward was queued or credited and false when it was refused. While
		/// a manager isn't ready, only free packs are queued; paid ones return false at once.
		/// </summary>
		public bool RewardPack(VirtualCurrencyPackReward reward) {
			if (!iapPackManager.IsReady || !vcaManager.IsReady) {
				if (reward.Pack != null && reward.Pack.IsFree) {
					if (goldCoinsQueue == null)
						goldCoinsQueue = new HashSet<Object>();
					goldCoinsQueue.Add(reward);
					return true;
				}
				else {
					return false;
				}
			}

			VirtualCurrencyPack pack = reward.Pack;

			// A bonus amount is used when present, otherwise the plain pack amount. Zero is still
			// recorded but shows no bubble; a negative or missing amount is refused.
			int? amount = GetPackItemAmount(pack, reward.BonusId);
			if (amount == null) {
				amount = GetPackItemAmount(pack);
			}
			if (amount == null || amount.Value < 0) {
				return false;
			}

			int amountValue = amount.Value;
			String packId = pack.Id;
			String receiptData = reward.ReceiptData;

			// Product id reported to EventTracker. The one-time cases below replace it with short
			// labels, except YouTube, which keeps the pack id.
			String vungleAnalyticsIapProductId = packId;

			/* one time rewards */
			switch (pack.PackType) {
				// An already granted one-time pack returns false before any credit. The flag is
				// set before crediting, so a repeated call is refused.
				case VirtualCurrencyPackType.FacebookLike: {
					if (vcaManager.Account.FacebookLikeRewarded) {
						return false;
					}
					else {
						vcaManager.Account.FacebookLikeRewarded = true;
						vungleAnalyticsIapProductId = "fb-like";
					}
				}
				break;
				case VirtualCurrencyPackType.SubscribeToNewsletter: {
					if (vcaManager.Account.NewsletterRewarded) {
						return false;
					}
					else {
						vcaManager.Account.NewsletterRewarded = true;
						vungleAnalyticsIapProductId = "nl-s";
					}
				}
				break;
				case VirtualCurrencyPackType.SubscribeToPush: {
					if (vcaManager.Account.PushRewarded) {
						return false;
					}
					else {
						vcaManager.Account.PushRewarded = true;
						vungleAnalyticsIapProductId = "push-r";
					}
				}
				break;
				case VirtualCurrencyPackType.TwitterFollow: {
					if (vcaManager.Account.TwitterFollowRewarded) {
						return false;
					}
					else {
						vcaManager.Account.TwitterFollowRewarded = true;
						vungleAnalyticsIapProductId = "tw-follow";
					}
				}
				break;
				case VirtualCurrencyPackType.YoutubeSubscribe: {
					if (vcaManager.Account.YoutubeSubscribeRewarded) {
						return false;
					}
					else {
						vcaManager.Account.YoutubeSubscribeRewarded = true;
					}
				}
				break;
			}

			// Free pack types credit the account and log a currency event. Paid types record the
			// purchase with its purchase data. Unlock and Infinity change no balance but still log
			// and show a bubble. Any other type throws ArgumentException, which
			// ProcessEnqueuedItems catches for queued items.
			switch (pack.PackType) {
					/* rewarded */
				case VirtualCurrencyPackType.FirstInstall:
				case VirtualCurrencyPackType.Daily:
				case VirtualCurrencyPackType.Push:
				case VirtualCurrencyPackType.DailyReminder:
				case VirtualCurrencyPackType.FacebookLike:
				case VirtualCurrencyPackType.TwitterFollow:
				case VirtualCurrencyPackType.YoutubeSubscribe:
				case VirtualCurrencyPackType.SubscribeToNewsletter:
				case VirtualCurrencyPackType.SubscribeToPush:
				case VirtualCurrencyPackType.WheelOfFortune:
					vcaManager.GotFreeCurrency(reward.TransactionType, packId, receiptData, amountValue);
					EventTracker.Instance.AddCurrencyEvent("offers-int", vungleAnalyticsIapProductId, reward.TransactionType, amountValue, vcaManager.Account.Balance);
					break;

					/* purchased */
				case VirtualCurrencyPackType.Stack:
				case VirtualCurrencyPackType.Pouch:
				case VirtualCurrencyPackType.Bag:
				case VirtualCurrencyPackType.Chest:
				case VirtualCurrencyPackType.Vault:
				case VirtualCurrencyPackType.Small:
				case VirtualCurrencyPackType.Medium:
				case VirtualCurrencyPackType.Big:
					vcaManager.PurchasedCurrency(reward.TransactionType, packId, receiptData, reward.PurchaseData, amountValue);
					break;

					/* not paid for anything */
				case VirtualCurrencyPackType.Unlock:
				case VirtualCurrencyPackType.Infinity:
					break;

				default:
					throw new ArgumentException("Unknown gold coins pack " + pack);
			}

			Logger.DebugT(TAG, "Rewarded " + amountValue + " gold coins from " + reward);
			// Free packs get a free-styled bubble and paid packs a non-free one.
			ShowBubble(amountValue, pack.IsFree);
			return true;
		}

		public void SeizePack(VirtualCurrencyPack pack) {
			SeizePack(new VirtualCurrencyPackSeizure(pack, null, null));
		}

		/// <summary>
		/// Every seizure is queued while a manager isn't ready, whether the pack is free or paid.
		/// After that it returns false whether applied or refused, so a replayed seizure leaves the
		/// queue either way.
		/// </summary>
		public bool SeizePack(VirtualCurrencyPackSeizure seizure) {
			if (!iapPackManager.IsReady || !vcaManager.IsReady) {
				if (goldCoinsQueue == null)
					goldCoinsQueue = new HashSet<Object>();
				goldCoinsQueue.Add(seizure);
				return true;
			}

			VirtualCurrencyPack pack = seizure.Pack;

			int? amount = GetPackItemAmount(pack);
			// Zero is refused here, unlike in RewardPack.
			if (amount == null || amount <= 0) {
				return false;
			}

			int amountValue = amount.Value;
			int balance = vcaManager.Account.Balance;

			String packId = pack.Id;

			// Newsletter and push seizures undo only a grant that actually happened, clearing the
			// flag so the pack can be earned again. Paid packs are refunded with their receipt.
			// Other free types such as Daily throw.
			switch (pack.PackType) {
				case VirtualCurrencyPackType.SubscribeToNewsletter: {
					if (!vcaManager.Account.NewsletterRewarded) {
						return false;
					}
					else {
						vcaManager.Account.NewsletterRewarded = false;
						vcaManager.TakeAwayFreeCurrency(seizure.TransactionType, packId, amountValue);
					}
				}
				break;
				case VirtualCurrencyPackType.SubscribeToPush: {
					if (!vcaManager.Account.PushRewarded) {
						return false;
					}
					else {
						vcaManager.Account.PushRewarded = false;
						vcaManager.TakeAwayFreeCurrency(seizure.TransactionType, packId, amountValue);
					}
				}
				break;

					/* purchased */
				case VirtualCurrencyPackType.Stack:
				case VirtualCurrencyPackType.Pouch:
				case VirtualCurrencyPackType.Bag:
				case VirtualCurrencyPackType.Chest:
				case VirtualCurrencyPackType.Vault:
				case VirtualCurrencyPackType.Small:
				case VirtualCurrencyPackType.Medium:
				case VirtualCurrencyPackType.Big:
					vcaManager.RefundedCurrency(seizure.TransactionType, packId, seizure.ReceiptData, seizure.PurchaseData, amountValue);
					break;

					/* not paid for anything */
				case VirtualCurrencyPackType.Unlock:
				case VirtualCurrencyPackType.Infinity:

					break;

				default:
					throw new ArgumentException("Unknown gold coins pack " + pack);
			}

			Logger.DebugT(TAG, "Seized " + amountValue + " gold coins with " + pack);

			// The negated amount makes the bubble show a loss, always non-free.
			ShowBubble(-amountValue, false);

			return false;
		}

		public void RewardOffer(String offerProviderId, int amount) {
			RewardOffer(offerProviderId, amount, null);
		}

		public void RewardOffer(String offerProviderId, int amount, BitmapImage appIcon) {
			RewardOffer(new VirtualCurrencyOfferReward(offerProviderId, amount, appIcon));
		}

		/// <summary>
		/// Offers need only the account manager, since no pack amount is looked up. Returns true
		/// only when queued; a credited or refused offer returns false.
		/// </summary>
		public bool RewardOffer(VirtualCurrencyOfferReward reward) {
			int amount = reward.Amount;

			if (amount <= 0) {
				return false;
			}
			if (!vcaManager.IsReady) {
				if (goldCoinsQueue == null)
					goldCoinsQueue = new HashSet<Object>();
				goldCoinsQueue.Add(reward);
				return true;
			}

			// The offer provider id is passed where packs pass their pack id.
			vcaManager.GotFreeCurrency(reward.TransactionType, reward.OfferProviderId, null, amount);
			if (reward.ShowRewardBubble) ShowBubble(amount, true, reward.AppIcon);
			return false;
		}

		/// <summary>
		/// Reconciles stored settings with account flags by firing events this helper itself
		/// listens to. A subscription without a grant fires true, which rewards. A grant without a
		/// subscription fires false, which seizes. Push counts as on only when the app allows it
		/// and the user setting is on.
		/// </summary>
		public void CheckPushAndNewsletterStatus() {
			if (TalkingFriendsApplicationSettings.SubscribedToNewsLetter) {
				if (!vcaManager.Account.NewsletterRewarded) {
					eventBus.FireEvent(-152, true);
				}
			}
			else {
				if (vcaManager.Account.NewsletterRewarded) {
					eventBus.FireEvent(-152, false);
				}
			}

			if (Renrebex.Core.AppConfiguration.AllowPush && TalkingFriendsApplicationSettings.PushNotifications) {
				if (!vcaManager.Account.PushRewarded) {
					eventBus.FireEvent(-150, true);
				}
			}
			else {
				if (vcaManager.Account.PushRewarded) {
					eventBus.FireEvent(-150, false);
				}
			}
		}

		public void SetBubbleEnabled(bool enabled) {
			bubbleEnabled = enabled;
		}

		/// <summary>
		/// Replays the queue while bubbles are still off, so queued rewards add to the pending
		/// total. It then enables bubbles and shows that total as one popup; a zero total shows
		/// nothing.
		/// </summary>
		public void TriggerPendingBubble() {
			ProcessEnqueuedItems();
			SetBubbleEnabled(true);
			ShowBubble(pendingBubbleAmount, pendingBubbleIsFree, pendingBubbleAppIcon);
		}

		public void OnEvent(int eventId, object eventData) {
			OnEventInternal(eventId, eventData);
		}

		/// <summary>
		/// Returns whether the event id was handled, so overrides can try their own ids after the
		/// base declines.
		/// </summary>
		protected virtual bool OnEventInternal(int eventId, object eventData) {
			bool processed = true;

			switch (eventId) {
				case -202: {
					// This case expects PurchaseStateChangeData; the cast throws on any other
					// payload type.
					var data = (PurchaseStateChangeData)eventData;
					OnPurchase(data);
				}
				break;

				case -150: {
					// True rewards the push pack; false seizes it.
					var subscribe = (bool)eventData;

					if (subscribe) {
						RewardPack(PushNotificationPack);
					}
					else {
						SeizePack(PushNotificationPack);
					}
				}
				break;

				case -152: {
					var subscribe = (bool)eventData;

					if (subscribe) {
						RewardPack(NewsletterSubscriptionPack);
					}
					else {
						SeizePack(NewsletterSubscriptionPack);
					}

					// Stores the new choice so a later CheckPushAndNewsletterStatus compares
					// against it.
					TalkingFriendsApplicationSettings.SubscribedToNewsLetter = subscribe;
				}
				break;

				case -153: {
					var subscribe = (bool)eventData;

					// Only subscribing is handled; false changes nothing.
					if (subscribe) {
						RewardPack(YoutubeSubscriptionPack);
					}
				}
				break;

				default: {
					processed = false;
				}
				break;
			}

			return processed;
		}

		/// <summary>
		/// Unknown store item ids return false. Builds a small JSON record of store, order id,
		/// state name and timestamp, encodes it as UTF-16 bytes and web-safe Base64, and passes
		/// that to the subclass as receipt data. The follow-up steps run only when the subclass
		/// reports success for a PURCHASED state.
		/// </summary>
		protected bool OnPurchase(PurchaseStateChangeData data) {
			VirtualCurrencyPack pack = CreatePackForIapId(data.ItemId);
			if (pack == null) {
				return false;
			}
			Logger.DebugT(TAG, "Gold coins purchase state change: " + data);

			String purchaseStateName = System.Enum.GetName(typeof(PurchaseState), data.PurchaseState);

			String dataAsString = "{ " +
				"\"store\": \"" + purchaseManager.GetStoreName() + "\", " +
				"\"orderId\": \"" + data.TransactionId + "\", " +
				"\"purchaseState\": \"" + purchaseStateName + "\", " +
				"\"ts\": \"" + data.PurchaseTime + "\"" +
				" }";
			byte[] dataAsBytes = Encoding.Unicode.GetBytes(dataAsString);
			String dataAsBase64 = Base64.EncodeWebSafe(dataAsBytes, false);

			bool processed = OnPurchase(data, pack, dataAsBase64);

			if (processed && data.PurchaseState == Renrebex.TalkingFriends.Billing.PurchaseState.PURCHASED) {
				// The store is told the purchase is processed only after the subclass reported it
				// processed.
				purchaseManager.ConfirmPurchaseProcessed(data.TransactionId);

				vcaManager.SendChangesToBackend();

				// The handler is copied to a local, so one removed between the null check and the
				// call can't cause a NullReferenceException.
				var pm = IapPurchased;
				if (pm != null) {
					pm(this, EventArgs.Empty);
				}

				EventTracker.Instance.AddPurchaseEvent(data, GetPackItemAmount(pack), vcaManager.Account.Balance);
			}

			return processed;
		}

		protected abstract bool OnPurchase(PurchaseStateChangeData purchaseData, VirtualCurrencyPack pack, String receiptData);

		protected virtual bool ShouldShowBubble() { 
			return true;
		}

		protected void ShowBubble(int? amount, bool isFree) {
			ShowBubble(amount, isFree, null);
		}

		/// <summary>
		/// A null amount shows nothing.
		/// </summary>
		protected void ShowBubble(int? amount, bool isFree, BitmapImage appIcon) {
			if (amount.HasValue) {
				int amountValue = amount.Value;
				ShowBubble(amountValue, isFree, appIcon);
			}
		}

		/// <summary>
		/// Example while bubbles are off: +100 free, then a -30 seizure, leaves 70 pending, marked
		/// non-free because the seizure passed isFree false. Each call's icon replaces the earlier
		/// one, even when it is null.
		/// </summary>
		protected void ShowBubble(int amount, bool isFree, BitmapImage appIcon) {
			if (amount == 0) {
				return;
			}

			if (!ShouldShowBubble()) {
				return;
			}

			if (!bubbleEnabled) {
				pendingBubbleAmount += amount;
				if (!isFree) {
					pendingBubbleIsFree = false;
				}
				if (pendingBubbleAmount < 0) {
					pendingBubbleIsFree = false;
				}
				pendingBubbleAppIcon = appIcon;

				return;
			}

			// Showing clears the pending totals, and a negative amount is always shown as
			// non-free.
			pendingBubbleAmount = 0;
			pendingBubbleIsFree = true;
			pendingBubbleAppIcon = null;
			if (amount < 0) {
				isFree = false;
			}

			// The popup is queued onto the main thread, and this method does not wait for it to
			// close.
			CommonUtils.RunOnMainThreadAsync(new Action(async () => {
				await PopupCurrencyAwarded.Show(amount, isFree, 7000);
			}));
		}
	}
}
