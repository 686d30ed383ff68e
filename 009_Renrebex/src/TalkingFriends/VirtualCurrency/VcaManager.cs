/*
 * Keeps one virtual-currency account and, when add-ons are enabled, the stock of owned add-on ids,
 * and turns each credit, debit, purchase and refund into a saved state change. The constructor
 * loads saved state or makes an offline account. Setup runs once; it replaces an offline account
 * with one built from server JSON and then saves. Each operation reads the old balance, changes
 * the account, writes a VcaTransaction (and a receipt when one is given) through the save-state
 * helper, then publishes the new and old balance as a VcaBalanceChangeEvent. Subclasses supply
 * account creation and may swap the save-state helper.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Renrebex.TalkingFriends.Addons;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.TalkingFriends.VirtualCurrency.Database;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Billing;
using Renrebex.Core;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public abstract class VcaManager
	{
		private const string TAG = "VcaManager";
		
		private static readonly string HASH_FAIL_RECEIPT_ADDONS = "UkVDRUlQVEhBU0gyMDI=";
		private static readonly string HASH_FAIL_RECEIPT_GRID = "UkVDRUlQVEhBU0gyMDM=";
		
		/// <summary>
		/// Set only by Setup; SetupOffline checks it but leaves it unchanged, so offline loading
		/// can run again until Setup has run.
		/// </summary>
		private bool initialized = false;
		
		private VcaAccount account;
		private VcaSaveStateHelper saveStateHelper;
		private AddOnStock addOnStock;
		
		/// <summary>
		/// GetSaveStateHelper is virtual and is called here before any subclass constructor body
		/// runs, so an override must not depend on subclass instance state.
		/// </summary>
		public VcaManager() {
			this.HasAddons = AppConfiguration.HasAddons;
			this.saveStateHelper = GetSaveStateHelper();
			SetupOffline();
		}
		
		protected VcaSaveStateHelper SaveStateHelper {
			get {
				return saveStateHelper;
			}
		}

		public VcaAccount Account {
			get {
				return account;
			}
		}

		public bool HasAddons {
			get;
			protected set;
		}

		/// <summary>
		/// With add-ons enabled, both the account and the stock must be loaded; otherwise the
		/// account alone is enough.
		/// </summary>
		public bool IsReady {
			get {
				return HasAddons ? account != null && addOnStock != null : account != null;
			}
		}

		public bool HasBoughtCurrency {
			get {
				return account != null && account.TotalPurchased > 0;
			}
		}

		public AddOnStock AddOnStock {
			get {
				return addOnStock;
			}
		}

		public void SetupOffline() {
			if (!initialized) {
				account = LoadAccount();
				if (account == null) {
					account = CreateNewOfflineAccount();
				}
				if (HasAddons) {
					addOnStock = LoadOfflineAddOnStock();
					if (addOnStock == null) {
						addOnStock = CreateNewAddOnStock();
					}
				}
			}
		}
		
		/// <summary>
		/// When a saved offline account exists, it is replaced by the server account and any extra
		/// offline balance is credited on top: offline 450 and server 300 gives a credit of 150,
		/// while offline 200 and server 300 credits nothing.
		/// </summary>
		public void Setup(JObject json) {
			if (initialized) {
				return;
			}
		
			initialized = true;
			account = LoadAccount();
			if (account == null) {
				account = CreateNewAccount(json);
			} else if (!account.OnlineAccount) {
				VcaAccount oldAccount = account;
				account = CreateNewAccount(json);
				if (oldAccount.Balance > account.Balance) {
					account.Credit(oldAccount.Balance - account.Balance);
				} 
			}
			if (HasAddons) {
				addOnStock = LoadAddOnStock(json);
				if (addOnStock == null) {
					addOnStock = CreateNewAddOnStock();
				}
			}

			SaveAccountAndAddons();
		}

		public virtual IReadOnlyDictionary<string, PurchaseState> GetAllProcessedPurchases() {
			return saveStateHelper.LoadAllProcessedPurchases();
		}

		protected virtual VcaSaveStateHelper GetSaveStateHelper() {
			return new VcaSaveStateHelper();
		}
		
		protected virtual VcaAccount LoadAccount() {
			return saveStateHelper.LoadAccount();
		}
		
		protected abstract VcaAccount CreateNewOfflineAccount();
		
		protected abstract VcaAccount CreateNewAccount(JObject json);
		
		protected virtual AddOnStock CreateNewAddOnStock() {
			return new AddOnStock();
		}

		protected virtual AddOnStock LoadOfflineAddOnStock() {
			var addOnStock = VcaDatabase.Instance.StateTable.Stock;
			return addOnStock;
		}
		
		/// <summary>
		/// Stored stock wins; only when the database has none is the stock rebuilt from the JSON id
		/// list, and a missing list gives an empty stock.
		/// </summary>
		protected virtual AddOnStock LoadAddOnStock(JObject json) {
			AddOnStock addOnStock = VcaDatabase.Instance.StateTable.Stock;
			
			if (addOnStock == null) {
				addOnStock = new AddOnStock();
				var tokenArray = json == null ? null : json.SelectToken("storeInventory.balanceAndStock.addOnStock");
				var jsonAddOnIds = tokenArray == null ? null : tokenArray.AsList<string>();
				if (jsonAddOnIds != null) { 
					foreach (string jsonAddOnId in jsonAddOnIds) {
						addOnStock.Add(jsonAddOnId);
					}
				}
			}

			return addOnStock;
		}

		/// <summary>
		/// Returns early while add-ons are enabled but the stock is still null, so this method does
		/// not write state without its stock.
		/// </summary>
		public virtual void SaveAccountAndAddons() {
			if (HasAddons && addOnStock == null) {
				return;
			}

			saveStateHelper.SaveState(account, addOnStock);
		}

		public void SendChangesToBackend() {
			saveStateHelper.PostSendUpdateState(null);
		}

		public void ReportGridHashFailure() {
			ReportHashFailure(HASH_FAIL_RECEIPT_GRID);
		}

		public void ReportAddOnsHashFailure() {
			ReportHashFailure(HASH_FAIL_RECEIPT_ADDONS);
		}

		/// <summary>
		/// Reports a failed hash check by posting a receipt made from a fixed marker string, with
		/// no transaction and no balance change.
		/// </summary>
		private void ReportHashFailure(string receiptData) {
			VcaReceipt receipt = new VcaReceipt(receiptData);
			saveStateHelper.PostSaveReceipt(receipt);
		}

		public bool HasEnoughCurrencyToBuy(AddOn addOn) {
			return account.CanDebit(addOn.Price);
		}

		/// <summary>
		/// Debits without checking the balance itself, since HasEnoughCurrencyToBuy is the separate
		/// check. Consumable add-ons are paid for but not added to stock. The transaction logs the
		/// price as negative with the balance after the debit: price 50 from a balance of 200 logs
		/// -50 and 150.
		/// </summary>
		public void BuyAddOnAtFullPrice(AddOn addOn) {
			int oldBalance = account.Balance;
			int price = addOn.Price;
			account.Debit(price);
			int balance = account.Balance;

			if (!addOn.IsConsumable) {
				addOnStock.Add(addOn.Id);
			}

			VcaTransaction transaction = new VcaTransaction(VcaTransaction.TYPE_PURCHASE_ADDON_AT_FULL_PRICE, addOn.Id, -price, balance);
			EventTracker.Instance.AddCurrencyEvent("addon-p", addOn.Id, "gc", price, balance);
			saveStateHelper.SaveStateChange(account, addOnStock, transaction);
			SendChangesToBackend();
			FireBalanceChangeEvent(oldBalance);
		}

		/// <summary>
		/// Credits the return price from CalculateReturnPrice, not the full price, and removes the
		/// add-on from stock before saving and sending to the backend.
		/// </summary>
		public void SellAddOnAtDiscountPrice(AddOn addOn) {
			int oldBalance = account.Balance;
			int price = addOn.CalculateReturnPrice();
			account.Credit(price);
			int balance = account.Balance;
			addOnStock.Remove(addOn.Id);

			VcaTransaction transaction = new VcaTransaction(VcaTransaction.TYPE_RECYCLE_ADDON_AT_RECYCLED_PRICE, addOn.Id, price, balance);
			EventTracker.Instance.AddCurrencyEvent("addon-r", addOn.Id, "gc", price, balance);
			saveStateHelper.SaveStateChange(account, addOnStock, transaction);
			SendChangesToBackend();
			FireBalanceChangeEvent(oldBalance);
		}
		
		/// <summary>
		/// Credits the full price and removes the add-on from stock; unlike buying and selling, it
		/// saves locally without calling SendChangesToBackend.
		/// </summary>
		public void WithdrawAddOnAtFullPrice(AddOn addOn) {
			int oldBalance = account.Balance;
			int price = addOn.Price;
			account.Credit(price);
			int balance = account.Balance;
			addOnStock.Remove(addOn.Id);
			
			VcaTransaction transaction = new VcaTransaction(VcaTransaction.TYPE_LOCKED_ADDON_AT_FULL_PRICE, addOn.Id, price, balance);
			EventTracker.Instance.AddCurrencyEvent("addon-lf", addOn.Id, "gc", price, balance);
			saveStateHelper.SaveStateChange(account, addOnStock, transaction);
			FireBalanceChangeEvent(oldBalance);
		}

		public void GotFreeCurrency(string transactionType, string packId, string receiptData, int amount) {
			Assert.HasText(packId, "packId must not be empty");

			int oldBalance = account.Balance;
			account.Credit(amount);

			VcaTransaction transaction = new VcaTransaction(transactionType, packId, amount, account.Balance);
			VcaReceipt receipt = null;
			if (StringUtils.HasText(receiptData)) {
				receipt = new VcaReceipt(receiptData);
			}
			saveStateHelper.SaveStateChange(account, addOnStock, transaction, receipt);
			FireBalanceChangeEvent(oldBalance);
		}

		/// <summary>
		/// Besides the credit, Purchased is called with the same amount; receiptData without text
		/// stores no receipt, while purchaseData is passed on to the save.
		/// </summary>
		public void PurchasedCurrency(string transactionType, string packId, string receiptData, PurchaseStateChangeData purchaseData, int amount) {
			Assert.HasText(packId, "packId must not be empty");
			Assert.State(amount > 0, "Must have purchased > 0 currency");

			int oldBalance = account.Balance;
			account.Credit(amount);
			account.Purchased(amount);

			VcaTransaction transaction = new VcaTransaction(transactionType, packId, amount, account.Balance);
			VcaReceipt receipt = null;
			if (StringUtils.HasText(receiptData)) {
				receipt = new VcaReceipt(receiptData);
			}
			saveStateHelper.SaveStateChange(account, addOnStock, transaction, receipt, purchaseData);
			FireBalanceChangeEvent(oldBalance);
		}
		
		/// <summary>
		/// Mirrors PurchasedCurrency, with Debit and Refunded in place of Credit and Purchased, and
		/// logs the amount as negative.
		/// </summary>
		public void RefundedCurrency(string transactionType, string packId, string receiptData, PurchaseStateChangeData purchaseData, int amount) {
			Assert.HasText(packId, "packId must not be empty");
			Assert.State(amount > 0, "Must refund > 0 currency");

			int oldBalance = account.Balance;
			account.Debit(amount);
			account.Refunded(amount);

			VcaTransaction transaction = new VcaTransaction(transactionType, packId, -amount, account.Balance);
			VcaReceipt receipt = null;
			if (StringUtils.HasText(receiptData)) {
				receipt = new VcaReceipt(receiptData);
			}
			saveStateHelper.SaveStateChange(account, addOnStock, transaction, receipt, purchaseData);
			FireBalanceChangeEvent(oldBalance);
		}
		
		public void TakeAwayFreeCurrency(string transactionType, string packId, int amount) {
			Assert.HasText(packId, "packId must not be empty");
			Assert.State(amount > 0, "Must take away > 0 currency");

			int oldBalance = account.Balance;
			account.Debit(amount);

			VcaTransaction transaction = new VcaTransaction(transactionType, packId, -amount, account.Balance);
			saveStateHelper.SaveStateChange(account, addOnStock, transaction);
			FireBalanceChangeEvent(oldBalance);
		}
		
		/// <summary>
		/// Returns false with no change when the manager is not ready or the balance cannot cover
		/// the amount. On success it passes the amount negated to AdjustCurrency with no packId, so
		/// no transaction record is written.
		/// </summary>
		public bool RequestConsumeCurrency(string transactionType, int amount, bool fireEvent) {
			Assert.State(amount > 0, "Consume amount must be more than 0");
			if (IsReady && Account.CanDebit(amount)) {
				AdjustCurrency(transactionType, null, -amount, fireEvent);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Negative amounts reach Credit from RequestConsumeCurrency to lower the balance. With a
		/// packId the change is logged as a transaction; with null only the state is saved. The
		/// event fires only when fireEvent is set.
		/// </summary>
		public void AdjustCurrency(string transactionType, string packId, int amount, bool fireEvent) {
			int oldBalance = account.Balance;
			account.Credit(amount);
			
			if (packId != null) {
				Assert.HasText(packId, "packId must not be empty");

				VcaTransaction transaction = new VcaTransaction(transactionType, packId, amount, account.Balance);
				saveStateHelper.SaveStateChange(account, addOnStock, transaction);
			} else {
				saveStateHelper.SaveState(account, addOnStock);
			}
			if (fireEvent) {
				FireBalanceChangeEvent(oldBalance);
			}
		}
		
		protected void PostSaveReceipt(string receiptData) {
			Assert.HasText(receiptData, "receiptData must not be empty");

			VcaReceipt receipt = new VcaReceipt(receiptData);
			saveStateHelper.PostSaveReceipt(receipt);
		}

		/// <summary>
		/// Reads account.Balance at call time, so it must run after the account change to report
		/// the new value.
		/// </summary>
		protected void FireBalanceChangeEvent(int oldBalance) {
			VcaBalanceChangeEvent vcaBalanceChangeEvent = new VcaBalanceChangeEvent(account.Balance, oldBalance);
			EventBus.Instance.FireEvent(-400, vcaBalanceChangeEvent);
		}
	}
}
