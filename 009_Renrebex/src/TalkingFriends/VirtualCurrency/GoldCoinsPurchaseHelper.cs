/*
 * Gold-coin version of the purchase helper. A lazily built singleton wires the shared purchase,
 * account and IAP-pack managers into the base class, which does the crediting and event handling.
 * The constructor selects the gold-coin packs used for one-time subscription rewards. Store item
 * ids map to gold-coin packs, and completed purchases are wrapped in gold-coin rewards. A daily
 * bonus is granted at most once per 18-hour window, tracked by a persisted timestamp.
 */
using System;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Iap;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	/// <summary>
	/// A helper class for purchasing and rewarding items in Gold coins and converting pack IDs to appropriate wards
	/// amounts.
	/// </summary>
	public class GoldCoinsPurchaseHelper : VirtualCurrencyPurchaseHelper {
		/// <summary>
		/// 18 h = 64,800,000 ms, the minimum gap between two daily rewards.
		/// </summary>
		private const long DAILY_REWARD_LIMIT_MS = 18 * 3600 * 1000; /* 18 hours */

		/// <summary>
		/// UTC ticks of the last daily grant; the default 0 marks that nothing has been stored yet.
		/// </summary>
		private static readonly IsolatedStorageProperty<long> lastDailyGcRewardUtcTicks = new IsolatedStorageProperty<long>("lastDailyGcRewardUtcTicks", 0);

		private static GoldCoinsPurchaseHelper instance;

		/// <summary>
		/// Created on first access from the shared manager singletons.
		/// </summary>
		public static GoldCoinsPurchaseHelper Instance {
			get {
				if (instance == null) {
					instance = new GoldCoinsPurchaseHelper(Renrebex.TalkingFriends.Billing.PurchaseManager.Instance, GoldCoinsManager.Instance,
						IapPackManager.Instance);
				}
				return instance;
			}
		}

		public GoldCoinsPurchaseHelper(IPurchaseManager purchaseManager, VcaManager vcaManager, IapPackManager iapPackManager)
			: base(GoldCoinsManager.GRID_JSON_CURRENCY_KEY, purchaseManager, vcaManager, iapPackManager) {
			FacebookLikePack = GoldCoinsPack.FacebookLike;
			NewsletterSubscriptionPack = GoldCoinsPack.SubscribeToNewsletter;
			PushNotificationPack = GoldCoinsPack.SubscribeToPush;
			TwitterFollowPack = GoldCoinsPack.TwitterFollow;
			YoutubeSubscriptionPack = GoldCoinsPack.YoutubeSubscribe;
		}

		/// <summary>
		/// Example: a last grant 20 h ago gives 72,000,000 / 64,800,000 = 1 period, so one Daily
		/// pack is granted. 17 h gives 0 and nothing happens. Several elapsed periods still grant
		/// only one pack, and a clock set backwards gives a negative count, which also skips.
		/// </summary>
		public void CheckAndGiveDailyGoldCoinsReward() {
			long currentUtcTicks = DateTime.UtcNow.Ticks;
			long lastAwardUtcTicks = lastDailyGcRewardUtcTicks.Value;
			// The first check only starts the clock, so no reward comes until a full window has
			// passed.
			if (lastAwardUtcTicks == 0) {
				// First time
				lastDailyGcRewardUtcTicks.Value = currentUtcTicks;
				return;
			}

			long elapsedFromLast = (currentUtcTicks - lastAwardUtcTicks) / TimeSpan.TicksPerMillisecond;
			long rewardPeriods = elapsedFromLast / DAILY_REWARD_LIMIT_MS;

			if (rewardPeriods <= 0) {
				// Too soon, return
				return;
			}

			RewardPack(GoldCoinsPack.Daily);
			// The timestamp is reset whatever RewardPack returns, which starts a new window.
			lastDailyGcRewardUtcTicks.Value = currentUtcTicks;
		}

		protected override VirtualCurrencyPack CreatePackForIapId(string iapId) {
			return GoldCoinsPack.ValueFromId(iapId);
		}

		protected override bool OnEventInternal(int eventId, object eventData) {
			bool processed = base.OnEventInternal(eventId, eventData);

			if (!processed) {
				processed = true;

				switch (eventId) {
					default: {
						processed = false;
					}
					break;
				}
			}

			return processed;
		}

		/// <summary>
		/// Only PURCHASED credits coins. Other states return true, so they count as handled, but
		/// the base confirms nothing for them.
		/// </summary>
		protected override bool OnPurchase(PurchaseStateChangeData purchaseData, VirtualCurrencyPack pack, String receiptData) {
			switch (purchaseData.PurchaseState) {
				case Renrebex.TalkingFriends.Billing.PurchaseState.PURCHASED: {
					return RewardPack(new GoldCoinsPackReward(pack, receiptData, purchaseData, purchaseData.DeveloperPayload));
				}
				default: {
					return true;
				}
			}
		}
	}
}
