/*
 * Immutable payload carrying the balance after a currency change and the balance before it; it is
 * built by VcaManager.FireBalanceChangeEvent and passed on the event bus, and ToString formats
 * both values for logs.
 */
using System.Text;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	public class VcaBalanceChangeEvent
	{
		public VcaBalanceChangeEvent(int balance, int oldBalance) {
			this.Balance = balance;
			this.OldBalance = oldBalance;
		}

		public int Balance {
			get;
			private set;
		}

		public int OldBalance {
			get;
			private set;
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("VcaBalanceChangeEvent [balance=");
			sb.Append(Balance);
			sb.Append(", oldBalance=");
			sb.Append(OldBalance);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
