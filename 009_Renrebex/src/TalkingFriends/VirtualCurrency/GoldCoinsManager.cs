/*
 * Holds the single gold-coin account, built on VcaManager, and sends every coin change through the
 * base class tagged with one transaction type. On construction, the base class loads a saved
 * account or falls back to CreateNewOfflineAccount. A later Setup call with server JSON builds an
 * online account through CreateNewAccount, which reads the balance, the total purchased and the
 * reward flags from storeInventory.balanceAndStock. The public coin methods only forward to the
 * matching base-class operations, which save state and raise balance-change events.
 */
using System;
using Newtonsoft.Json.Linq;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Events;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class GoldCoinsManager : VcaManager
	{
		/// <summary>
		/// Starting balance for an online account when the JSON has no gcBalance value; it is
		/// public and writable, so changing it before Setup changes the balance of new accounts.
		/// </summary>
		public static int NewAccountBalance = 300;

		public static readonly string GRID_JSON_CURRENCY_KEY = "coins";
		
		private static readonly string TAG = "GoldCoinsManager";
		/// <summary>
		/// Static fields initialize in textual order, so Instance is built while TRANSACTION_TYPE
		/// is still unassigned; the constructor path only reaches SetupOffline, which does not read
		/// it.
		/// </summary>
		public static GoldCoinsManager Instance = new GoldCoinsManager();

		private static readonly string TRANSACTION_TYPE = VcaTransaction.TYPE_PURCHASE_GOLD_COINS;

		private GoldCoinsManager() {
		}
		
		protected override VcaAccount CreateNewOfflineAccount() {
			return new GoldCoinsAccount(false);
		}
		
		protected override VcaAccount CreateNewAccount(JObject json) {
			int newBalance = NewAccountBalance;
			int totalPurchased = 0;
			bool pushRewarded = false;
			bool subscribeRewarded = false;
			bool likeFbRewarded = false;
			bool followTwitterRewarded = false;
			bool subscribeYouTubeRewarded = false;
			
			// Each value keeps its default until its token is read, and the catch skips every read
			// after a failure: with gcBalance 120 and a non-numeric gcTotalPurchased, the account
			// gets balance 120, total 0 and every flag false.
			try {
				var vcaToken = json == null ? null : json.SelectToken("storeInventory.balanceAndStock");
				if (vcaToken != null) {
					var balanceToken = vcaToken.SelectToken("gcBalance");
					var totalToken = vcaToken.SelectToken("gcTotalPurchased");
					var pushRewardedToken = vcaToken.SelectToken("pushRewarded");
					var newsletterRewardedToken = vcaToken.SelectToken("newsletterRewarded");
					var likeFbRewardedToken = vcaToken.SelectToken("fbLikeRewarded");
					var followTwitterRewardedToken = vcaToken.SelectToken("twitterFollowRewarded");
					var subscribeYouTubeRewardedToken = vcaToken.SelectToken("youtubeSubscribeRewarded");
					
					if (balanceToken != null) {
						newBalance = balanceToken.Value<int>();
					}
					if(totalToken != null) {
						totalPurchased = totalToken.Value<int>();
					}
					if(pushRewardedToken != null) {
						pushRewarded = pushRewardedToken.Value<bool>();
					}
					if(newsletterRewardedToken != null) {
						subscribeRewarded = newsletterRewardedToken.Value<bool>();
					}
					if(likeFbRewardedToken != null) {
						likeFbRewarded = likeFbRewardedToken.Value<bool>();
					}
					if(followTwitterRewardedToken != null) {
						followTwitterRewarded = followTwitterRewardedToken.Value<bool>();
					}
					if(subscribeYouTubeRewardedToken != null) {
						subscribeYouTubeRewarded = subscribeYouTubeRewardedToken.Value<bool>();
					}
				}
			} catch (Exception e) {
				Logger.DebugT(TAG, "Error loading  balance and stock from json:" + e);
			}

			GoldCoinsAccount goldCoinsAccount = new GoldCoinsAccount(true, newBalance, totalPurchased, likeFbRewarded, subscribeRewarded, pushRewarded, subscribeYouTubeRewarded);
			return goldCoinsAccount;
		}

		protected override VcaSaveStateHelper GetSaveStateHelper() {
			return new GoldCoinsSaveStateHelper();
		}

		/// <summary>
		/// The default fireEvent here is false, unlike RequestConsumeGoldCoins; a null packId saves
		/// the new balance without a transaction record.
		/// </summary>
		public void AdjustGoldCoins(string packId, int amount, bool fireEvent = false) {
			AdjustCurrency(TRANSACTION_TYPE, packId, amount, fireEvent);
		}
		
		public void PurchasedGoldCoins(string packId, string receiptData, PurchaseStateChangeData purchaseData, int amount) {
			PurchasedCurrency(TRANSACTION_TYPE, packId, receiptData, purchaseData, amount);
		}
		
		public void GotFreeGoldCoins(string packId, string receiptData, int amount) {
			GotFreeCurrency(TRANSACTION_TYPE, packId, receiptData, amount);
		}
		
		public void RefundedGoldCoins(string packId, string receiptData, PurchaseStateChangeData purchaseData, int amount) {
			RefundedCurrency(TRANSACTION_TYPE, packId, receiptData, purchaseData, amount);
		}
		
		public void TakeAwayFreeGoldCoins(string packId, int amount) {
			TakeAwayFreeCurrency(TRANSACTION_TYPE, packId, amount);
		}
		
		public bool RequestConsumeGoldCoins(int amount, bool fireEvent = true) {
			return RequestConsumeCurrency(TRANSACTION_TYPE, amount, fireEvent);
		}

	}
}
