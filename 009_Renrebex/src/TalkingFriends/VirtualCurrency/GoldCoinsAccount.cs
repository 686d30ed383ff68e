/*
 * Gold-coin account that reuses the shared account state and adds only a fixed display name. Each
 * public constructor forwards to the base, then replaces the base's name with its own.
 */
using Newtonsoft.Json;

using Renrebex.WinUtils;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class GoldCoinsAccount : VcaAccount
	{
		private const string DISPLAY_NAME = "GoldCoinsAccount";

		// Called by JSON
		private GoldCoinsAccount() : base(false)
		{
			
		}

		public GoldCoinsAccount(bool onlineAccount) : base(onlineAccount)
		{
			DisplayName = DISPLAY_NAME;
		}

		public GoldCoinsAccount(VcaAccount state) : base(state)
		{
			DisplayName = DISPLAY_NAME;
		}

		/// <summary>
		/// The base's Twitter-follow flag is always passed as false here, so a gold-coin account
		/// built this way never starts with that reward set.
		/// </summary>
		public GoldCoinsAccount(bool onlineAccount, int balance, int totalPurchased, bool facebookLikeRewarded, bool newsletterRewarded, 
			bool pushRewarded, bool youtubeSubscribeRewarded)
            : base(onlineAccount, balance, totalPurchased, facebookLikeRewarded, newsletterRewarded, pushRewarded, false, youtubeSubscribeRewarded)
		{
			DisplayName = DISPLAY_NAME;
		}
	}
}
