/*
 * Gold-coin seizure record that hands the pack, receipt string and purchase data unchanged to its
 * base class.
 */
using Renrebex.TalkingFriends.Billing;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	public class GoldCoinsPackSeizure : VirtualCurrencyPackSeizure {
		public GoldCoinsPackSeizure(VirtualCurrencyPack virtualCurrencyPack, string receiptData, PurchaseStateChangeData purchaseData) : base(virtualCurrencyPack, receiptData, purchaseData){ }
	}
}
