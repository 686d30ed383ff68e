/*
 * Holds a granted or purchased currency pack together with its receipt data, purchase state data
 * and an optional bonus id, none of which change after construction. The transaction type is taken
 * from AppConfiguration.VirtualCurrencyType when the reward is constructed. If that value is null,
 * the default "undefined-currency" is kept.
 */
using System;
using System.Text;

using Renrebex.TalkingFriends.Billing;
using Renrebex.Core;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	using Renrebex.WinUtils;
	using Utils = Renrebex.WinUtils.Utils;
	
	public class VirtualCurrencyPackReward {
		
		private readonly VirtualCurrencyPack virtualCurrencyPack;
		private readonly String receiptData;
		private readonly PurchaseStateChangeData purchaseData;
		private readonly String bonusId;
		
		public VirtualCurrencyPackReward(VirtualCurrencyPack virtualCurrencyPack, String receiptData, PurchaseStateChangeData purchaseData) 
			: this(virtualCurrencyPack, receiptData, purchaseData, null)
		{
		}
		
		/// <summary>
		/// Only the pack is asserted non-null; receipt data, purchase data and bonus id may all be
		/// null.
		/// </summary>
		public VirtualCurrencyPackReward(VirtualCurrencyPack virtualCurrencyPack, String receiptData, PurchaseStateChangeData purchaseData, String bonusId) {
			Utils.Assert.NotNull(virtualCurrencyPack, "virtualCurrencyPack must not be null");
			this.virtualCurrencyPack = virtualCurrencyPack;
			this.receiptData = receiptData;
			this.purchaseData = purchaseData;
			this.bonusId = bonusId;
			
			// The configuration is read once at this point, so changing VirtualCurrencyType later
			// does not affect rewards that already exist.
			TransactionType = "undefined-currency";
			if (AppConfiguration.VirtualCurrencyType != null) {
				TransactionType = AppConfiguration.VirtualCurrencyType;
			}
		}
		
		/// <summary>
		/// The setter is protected so that subclasses can replace the value chosen by the
		/// constructor.
		/// </summary>
		public String TransactionType { get; protected set;	}
		
		public VirtualCurrencyPack Pack {
			get {
				return virtualCurrencyPack;
			}
		}
			
		public String ReceiptData {
			get {
				return receiptData;
			}
		}
		
		public PurchaseStateChangeData PurchaseData {
			get {
				return purchaseData;
			}
		}

		public String BonusId {
			get {
				return bonusId;
			}
		}

		/// <summary>
		/// The pack is printed through VirtualCurrencyPack.ToString. Null fields add nothing to the
		/// output, and neither the bonus id nor the transaction type appears in it.
		/// </summary>
		public override String ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("VirtualCurrencyPackReward [virtualCurrencyPack=");
			builder.Append(virtualCurrencyPack);
			builder.Append(", receiptData=");
			builder.Append(receiptData);
			builder.Append(", purchaseData=");
			builder.Append(purchaseData);
			builder.Append("]");
			return builder.ToString();
		}
	}
	
}
