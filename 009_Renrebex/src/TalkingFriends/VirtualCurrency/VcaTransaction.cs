/*
 * Records one change to the currency balance as a JSON-serializable entry: a type code, the item
 * or pack id, a signed price, the balance afterwards and a timestamp in milliseconds. The string
 * constants are the type codes callers pass in.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	[JsonObjectAttribute]
	public class VcaTransaction {
		public static readonly string TYPE_CLIMBER_GOT_GOLD_COINS = "climberGotCoins";
		public static readonly string TYPE_PURCHASE_GOLD_COINS = "gc";
		public static readonly string TYPE_PURCHASE_ADDON_WITH_DISCOUNT = "addon-d";
		public static readonly string TYPE_PURCHASE_ADDON_AT_FULL_PRICE = "addon-p";
		public static readonly string TYPE_RECYCLE_ADDON_AT_RECYCLED_PRICE = "addon-r";
		public static readonly string TYPE_RECYCLE_ADDON_AT_FULL_PRICE = "addon-rf";
		public static readonly string TYPE_LOCKED_ADDON_AT_RECYCLED_PRICE = "addon-l";
		public static readonly string TYPE_LOCKED_ADDON_AT_FULL_PRICE = "addon-lf";

		/// <summary>
		/// Short form used by VcaManager, with no stored Id and the current time as the timestamp.
		/// </summary>
		public VcaTransaction(string type, string vcaId, int price, int? balance) : this(type, null, vcaId, price, balance, TimeUtils.CurrentTimeMillis) {
		}

		public VcaTransaction(string type, long? id, string vcaId, int price, int? balance, long timestamp) {
			this.Type = type;
			this.Id = id;
			this.VcaId = vcaId;
			this.Price = price;
			this.Balance = balance;
			this.Timestamp = timestamp;
		}

		public string Type {
			get;
			set;
		}

		public long? Id {
			get;
			set;
		}

		/// <summary>
		/// VcaId is written under the JSON name id, while the numeric Id keeps its own property
		/// name.
		/// </summary>
		[JsonPropertyAttribute("id")]
		public string VcaId {
			get;
			set;
		}

		/// <summary>
		/// Signed: VcaManager passes negative values for debits such as add-on purchases and
		/// refunds, and positive values for credits.
		/// </summary>
		public int Price {
			get;
			set;
		}

		[JsonPropertyAttribute("ts")]
		public long Timestamp {
			get;
			set;
		}

		public int? Balance {
			get;
			set;
		}
		
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("VcaTransaction [type=");
			sb.Append(Type);
			sb.Append(", vcaId=");
			sb.Append(VcaId);
			sb.Append(", price=");
			sb.Append(Price);
			sb.Append(", balance=");
			sb.Append(Balance);
			sb.Append(", timestamp=");
			sb.Append(Timestamp);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
