/*
 * Gold-coin form of an offer reward. Each constructor overload forwards to the four-argument one,
 * so a missing icon becomes null and a missing bubble flag becomes true. The base class stores
 * every value.
 */
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	public class GoldCoinsOfferReward : VirtualCurrencyOfferReward {

		public GoldCoinsOfferReward(string offerProviderId, int amount) : this(offerProviderId, amount, null) { }

		public GoldCoinsOfferReward(string offerProviderId, int amount, BitmapImage appIcon)
			: this(offerProviderId, amount, appIcon, true) {}

		public GoldCoinsOfferReward(string offerProviderId, int amount, bool showRewardBubble) : this(offerProviderId, amount, null, showRewardBubble) { }

		public GoldCoinsOfferReward(string offerProviderId, int amount, BitmapImage appIcon, bool showRewardBubble)
			: base(offerProviderId, amount, appIcon, showRewardBubble) {
		}

	}
}
