/*
 * Groups owned add-on ids, receipt strings and transaction logs into one JSON object with the keys
 * addons, receipts and tlogs; the setters are private, so values are set only through the
 * constructor.
 */
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	[JsonObjectAttribute]
	public class VcaSaveStateData
	{
		public VcaSaveStateData(List<string> addOns, List<string> receipts, List<VcaTransaction> transactions) {
			this.AddOns = addOns;
			this.Receipts = receipts;
			this.Transactions = transactions;
		}

		[JsonPropertyAttribute("addons")]
		public List<string> AddOns {
			get;
			private set;
		}

		[JsonPropertyAttribute("receipts")]
		public List<string> Receipts {
			get;
			private set;
		}

		/// <summary>
		/// Each VcaTransaction in tlogs is written with that class's own JSON names.
		/// </summary>
		[JsonPropertyAttribute("tlogs")]
		public List<VcaTransaction> Transactions {
			get;
			private set;
		}
		
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("VcaSaveStateData [addOns=");
			sb.Append(AddOns);
			sb.Append(", receipts=");
			sb.Append(Receipts);
			sb.Append(", transactions=");
			sb.Append(Transactions);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
