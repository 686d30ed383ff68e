/*
 * Gold coin subtype of VirtualCurrencyPackReward that adds no state; both constructors pass their
 * arguments straight to the base, where the pack is checked and the transaction type is set.
 */
using System;
using Renrebex.TalkingFriends.Billing;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	public class GoldCoinsPackReward : VirtualCurrencyPackReward {
		
		/// <summary>
		/// The three-argument form leaves the bonus id null.
		/// </summary>
		public GoldCoinsPackReward(VirtualCurrencyPack virtualCurrencyPack, String receiptData, PurchaseStateChangeData purchaseData) 
			: this(virtualCurrencyPack, receiptData, purchaseData, null)
		{
		}
		
		public GoldCoinsPackReward(VirtualCurrencyPack virtualCurrencyPack, String receiptData, PurchaseStateChangeData purchaseData, String bonusId) 
			: base(virtualCurrencyPack, receiptData, purchaseData, bonusId)
		{
		}
	}
	
}
