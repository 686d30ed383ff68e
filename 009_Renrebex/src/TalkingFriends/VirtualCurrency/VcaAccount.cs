/*
 * Holds the state of a virtual-currency account that is saved with Newtonsoft.Json: its balance,
 * total purchased, online flag and reward flags. Credit and Debit change only the balance, while
 * Purchased and Refunded change only the running purchase total. No mutator checks its amount, and
 * CanDebit is the separate check for whether the balance covers a debit. Derived account types set
 * DisplayName through its protected setter after the base constructor assigns a default name.
 */
using System.Text;

using Newtonsoft.Json;

using Renrebex.WinUtils;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
	/// <summary>
	/// The JsonProperty marks on properties with private setters let the serializer restore balance
	/// and totals through those setters.
	/// </summary>
	[JsonObject]
	public class VcaAccount
	{
		private bool onlineAccount;
		private string displayName;
		private int balance;
		private int totalPurchased;


		// Called by JSON
		private VcaAccount()
		{

		}

		public VcaAccount(bool onlineAccount)
		{
			this.onlineAccount = onlineAccount;
		}

		/// <summary>
		/// Copies every value from the given account except the display name, which the full
		/// constructor resets to the base default.
		/// </summary>
		public VcaAccount(VcaAccount account) : this(account.OnlineAccount, account.Balance, account.TotalPurchased, account.FacebookLikeRewarded,
			account.NewsletterRewarded, account.PushRewarded, account.TwitterFollowRewarded, account.YoutubeSubscribeRewarded)
		{
			
		}

		/// <summary>
		/// Sets displayName to the base default. Derived classes overwrite it after this
		/// constructor returns.
		/// </summary>
		public VcaAccount(bool onlineAccount, int balance, int totalPurchased, bool facebookLikeRewarded, bool newsletterRewarded, 
			bool pushRewarded, bool twitterFollowRewarded,
			bool youtubeSubscribeRewarded)
		{
			displayName = "VcaAccount";

			this.onlineAccount = onlineAccount;
			this.balance = balance;
			this.totalPurchased = totalPurchased;
			FacebookLikeRewarded = facebookLikeRewarded;
			NewsletterRewarded = newsletterRewarded;
			PushRewarded = pushRewarded;
			TwitterFollowRewarded = twitterFollowRewarded;
			YoutubeSubscribeRewarded = youtubeSubscribeRewarded;
		}

		[JsonProperty] 
		public bool OnlineAccount
		{
			get { return onlineAccount; }
			set { onlineAccount = value; }
		}
		
		[JsonProperty]
		public string DisplayName
		{
			get { return displayName; }
			protected set { displayName = value; }
		}

		[JsonProperty]
		public int Balance
		{
			get { return balance; }
			private set { balance = value; }
		}
		[JsonProperty]
		public int TotalPurchased
		{
			get { return totalPurchased; }
			private set { totalPurchased = value; }
		}
		public bool FacebookLikeRewarded { get; set; }
		public bool NewsletterRewarded { get; set; }
		public bool PushRewarded { get; set; }
		public bool TwitterFollowRewarded { get; set; }
		public bool YoutubeSubscribeRewarded { get; set; }
		
		/// <summary>
		/// Adds to the balance with no check, so a negative amount lowers it.
		/// </summary>
		public void Credit(int amount)
		{
			balance += amount;
		}

		/// <summary>
		/// Tracks purchases apart from the spendable balance. Buying coins normally means both this
		/// call and Credit, and Refunded reverses this total only.
		/// </summary>
		public void Purchased(int amount)
		{
			totalPurchased += amount;
		}

		/// <summary>
		/// No bounds check is made here, so the balance can go below zero.
		/// </summary>
		public void Debit(int amount)
		{
			balance -= amount;
		}

		public void Refunded(int amount)
		{
			totalPurchased -= amount;
		}

		/// <summary>
		/// The check is inclusive: with a balance of 50, an amount of 50 gives true and 51 gives
		/// false. A negative amount trips the assertion.
		/// </summary>
		public bool CanDebit(int amount)
		{
			Assert.IsTrue(amount >= 0, "amount must be >= 0");
			return amount <= balance;
		}

		/// <summary>
		/// OnlineAccount is left out of the text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append(displayName);
			strBuilder.Append(" [balance=");
			strBuilder.Append(balance);
			strBuilder.Append(", totalPurchased=");
			strBuilder.Append(totalPurchased);
			strBuilder.Append(", facebookLikeRewarded=");
			strBuilder.Append(FacebookLikeRewarded);
			strBuilder.Append(", newsletterRewarded=");
			strBuilder.Append(NewsletterRewarded);
			strBuilder.Append(", pushRewarded=");
			strBuilder.Append(PushRewarded);
			strBuilder.Append(", twitterFollowRewarded=");
			strBuilder.Append(TwitterFollowRewarded);
			strBuilder.Append(", youtubeSubscribeRewarded=");
			strBuilder.Append(YoutubeSubscribeRewarded);
			strBuilder.Append("]");
			return strBuilder.ToString();
		}
	}
}
