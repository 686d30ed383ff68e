/*
 * Immutable record of currency earned from an outside offer: provider id, amount, optional icon
 * and whether to show the reward popup. The purchase helper's RewardOffer credits or queues it,
 * passing the provider id where packs pass their id.
 */
using System.Text;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	public class VirtualCurrencyOfferReward {
		private readonly string offerProviderId;
		private readonly int amount;
		private readonly bool showRewardBubble;
		private readonly BitmapImage appIcon;

		public VirtualCurrencyOfferReward(string offerProviderId, int amount) : this(offerProviderId, amount, null) {}

		/// <summary>
		/// Giving an icon without a flag shows the bubble.
		/// </summary>
		public VirtualCurrencyOfferReward(string offerProviderId, int amount, BitmapImage appIcon) : this(offerProviderId, amount, appIcon, true) { }

		public VirtualCurrencyOfferReward(string offerProviderId, int amount, bool showRewardBubble) : this(offerProviderId, amount, null, showRewardBubble) { }

		public VirtualCurrencyOfferReward(string offerProviderId, int amount, BitmapImage appIcon, bool showRewardBubble) {
			this.offerProviderId = offerProviderId;
			this.amount = amount;
			this.appIcon = appIcon;
			this.showRewardBubble = showRewardBubble;
			// Default tag passed to the account manager; subclasses can replace it through the
			// protected setter.
			this.TransactionType = "undefined-currency";
		}

		public string TransactionType { get; protected set; }
		public string OfferProviderId { get { return offerProviderId; } }
		public int Amount { get { return amount; } }
		public BitmapImage AppIcon { get { return appIcon; } }
		public bool ShowRewardBubble { get { return showRewardBubble; } }

		/// <summary>
		/// Only the provider id and amount appear; the icon and bubble flag are left out.
		/// </summary>
		public override string ToString() {
			var sb = new StringBuilder();
			sb.Append("VirtualCurrencyOfferReward [offerProviderId=");
			sb.Append(offerProviderId);
			sb.Append(", amount=");
			sb.Append(amount);
			sb.Append("]");

			return sb.ToString();
		}
	}
}
