/*
 * Immutable record of currency to take back for a pack, with optional receipt text and purchase
 * state. The purchase helper queues it while its managers are not ready and otherwise applies it
 * at once.
 */
using Renrebex.TalkingFriends.Billing;
using Renrebex.WinUtils.Utils;
using System.Text;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	public class VirtualCurrencyPackSeizure {
		private readonly VirtualCurrencyPack virtualCurrencyPack;
		private readonly string receiptData;
		private readonly PurchaseStateChangeData purchaseData;

		/// <summary>
		/// Only the pack is required. Receipt and purchase data may be null, as for seizures built
		/// from a pack alone.
		/// </summary>
		public VirtualCurrencyPackSeizure(VirtualCurrencyPack virtualCurrencyPack, string receiptData, PurchaseStateChangeData purchaseData) {
			Assert.NotNull(virtualCurrencyPack, "virtualCurrencyPack must not be null");
			this.virtualCurrencyPack = virtualCurrencyPack;
			this.receiptData = receiptData;
			this.purchaseData = purchaseData;
			this.TransactionType = "undefined-currency";

			// When the app-wide currency type is configured, it overrides the default transaction
			// tag.
			if (Renrebex.Core.AppConfiguration.VirtualCurrencyType != null) {
				this.TransactionType = Renrebex.Core.AppConfiguration.VirtualCurrencyType;
			}
		}

		public string TransactionType { get; protected set; }
		public VirtualCurrencyPack Pack { get { return virtualCurrencyPack; } }
		public string ReceiptData { get { return receiptData; } }
		public PurchaseStateChangeData PurchaseData { get { return purchaseData; } }

		public override string ToString() {
			var sb = new StringBuilder();
			sb.Append("VirtualCurrencyPackSeizure [virtualCurrencyPack=");
			sb.Append(virtualCurrencyPack);
			sb.Append(", receiptData=");
			sb.Append(receiptData);
			sb.Append(", purchaseData=");
			sb.Append(purchaseData);
			sb.Append("]");

			return sb.ToString();
		}
	}
}
