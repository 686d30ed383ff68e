/*
 * Describes one entry offered for buying currency: display price text, an optional amount and
 * pack, an optional click link and payload, and amount text. ToString prints all of them for logs.
 */
using System;
using System.Text;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class VirtualCurrencyBuyItem
	{
		/// <summary>
		/// The shorter constructors chain to the full one, passing null for clickUrl and payload
		/// when those are left out.
		/// </summary>
		public VirtualCurrencyBuyItem(String price, int? amount, VirtualCurrencyPack pack, string amountText) : this(price, amount, pack, null, amountText) {
			
		}
		
		public VirtualCurrencyBuyItem(String price, int? amount, VirtualCurrencyPack pack, Uri clickUrl, string amountText) : this(price, amount, pack, clickUrl, null, amountText) {
			
		}
		
		public VirtualCurrencyBuyItem(String price, int? amount, VirtualCurrencyPack pack, Uri clickUrl, string payload, string amountText) {
			this.Price = price;
			this.Amount = amount;
			this.Pack = pack;
			this.ClickUrl = clickUrl;
			this.Payload = payload;
			this.AmountText = amountText;
			
			// A fixed label used as the ToString prefix; the protected setter lets a subclass set
			// its own.
			DisplayName = "VCBuyItem";
		}

		public string DisplayName {
			get;
			protected set;
		}

		/// <summary>
		/// The price is kept as display text, not as a number.
		/// </summary>
		public String Price {
			get;
			private set;
		}

		public int? Amount {
			get;
			private set;
		}

		public VirtualCurrencyPack Pack {
			get;
			private set;
		}

		public Uri ClickUrl {
			get;
			private set;
		}
		
		public string Payload {
			get;
			private set;
		}

		public string AmountText {
			get;
			private set;
		}
		
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append(DisplayName);
			sb.Append(" [price=");
			sb.Append(Price);
			sb.Append(", amount=");
			sb.Append(Amount);
			sb.Append(", pack=");
			sb.Append(Pack);
			sb.Append(", clickUrl=");
			sb.Append(ClickUrl);
			sb.Append(", payload=");
			sb.Append(Payload);
			sb.Append(", amountText=");
			sb.Append(AmountText);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
