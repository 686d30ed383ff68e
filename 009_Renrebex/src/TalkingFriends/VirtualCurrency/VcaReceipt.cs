/*
 * Holds raw receipt text with an optional id. The one-argument constructor, which VcaManager uses,
 * leaves Id null, and the empty constructor leaves both values null.
 */
using System.Text;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class VcaReceipt
	{
		public VcaReceipt() {
		}

		public VcaReceipt(string receiptData) : this (null, receiptData) {
		}
		
		public VcaReceipt(long? id, string receiptData) {
			this.Id = id;
			this.ReceiptData = receiptData;
		}

		public long? Id {
			get;
			set;
		}

		public string ReceiptData {
			get;
			set;
		}
		
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("VcaReceipt [id=");
			sb.Append(Id);
			sb.Append(", receiptData=");
			sb.Append(ReceiptData);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
