/*
 * Builds the fixed set of gold coin packs, each pairing a pack type with an id and a free flag.
 * The five paid packs, Stack through Vault, get the application's IAP prefix put in front of their
 * id, and the twelve free packs keep their id as written. Values lists all seventeen instances,
 * and ValueFromId searches that list by full id. Because these are static readonly fields, the
 * prefix is read once, when the class is first initialized, and is fixed into the ids from then
 * on.
 */
using System;

using Renrebex.Core;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	
	public class GoldCoinsPack : VirtualCurrencyPack {
		
		public static readonly GoldCoinsPack Daily = new GoldCoinsPack(VirtualCurrencyPackType.Daily, "daily", true);
		public static readonly GoldCoinsPack Push = new GoldCoinsPack(VirtualCurrencyPackType.Push, "push", true);
		public static readonly GoldCoinsPack DailyReminder = new GoldCoinsPack(VirtualCurrencyPackType.DailyReminder, "dailyReminder", true);
		public static readonly GoldCoinsPack FacebookLike = new GoldCoinsPack(VirtualCurrencyPackType.FacebookLike, "fbLike", true);
		public static readonly GoldCoinsPack TwitterFollow = new GoldCoinsPack(VirtualCurrencyPackType.TwitterFollow, "twitterFollow", true);
		public static readonly GoldCoinsPack YoutubeSubscribe = new GoldCoinsPack(VirtualCurrencyPackType.YoutubeSubscribe, "youtubeSubscribe", true);
		public static readonly GoldCoinsPack SubscribeToNewsletter = new GoldCoinsPack(VirtualCurrencyPackType.SubscribeToNewsletter, "newsletter", true);
		public static readonly GoldCoinsPack SubscribeToPush = new GoldCoinsPack(VirtualCurrencyPackType.SubscribeToPush, "pushRegister", true);
		public static readonly GoldCoinsPack Offer = new GoldCoinsPack(VirtualCurrencyPackType.Offer, "_offer", true);
		public static readonly GoldCoinsPack Clip = new GoldCoinsPack(VirtualCurrencyPackType.Clip, "_clip", true);
		public static readonly GoldCoinsPack OfferWall = new GoldCoinsPack(VirtualCurrencyPackType.OfferWall, "freegoldcoins", true);
		public static readonly GoldCoinsPack WheelOfFortune = new GoldCoinsPack(VirtualCurrencyPackType.WheelOfFortune, "wheelOfFortune", true);
		/// <summary>
		/// Paid packs: isFree is false and GetFullId adds the IAP prefix to their id.
		/// </summary>
		public static readonly GoldCoinsPack Stack = new GoldCoinsPack(VirtualCurrencyPackType.Stack, ".goldcoins.stack", false);
		public static readonly GoldCoinsPack Pouch = new GoldCoinsPack(VirtualCurrencyPackType.Pouch, ".goldcoins.pouch", false);
		public static readonly GoldCoinsPack Bag = new GoldCoinsPack(VirtualCurrencyPackType.Bag, ".goldcoins.bag", false);
		public static readonly GoldCoinsPack Chest = new GoldCoinsPack(VirtualCurrencyPackType.Chest, ".goldcoins.chest", false);
		public static readonly GoldCoinsPack Vault = new GoldCoinsPack(VirtualCurrencyPackType.Vault, ".goldcoins.vault", false);
		
		/// <summary>
		/// Static initializers run in textual order, so this array must stay below every pack
		/// field; if it moved above them, it would be filled with nulls.
		/// </summary>
		public static readonly GoldCoinsPack[] Values = new GoldCoinsPack[] {
			Daily, Push, DailyReminder, FacebookLike, TwitterFollow, YoutubeSubscribe,
			SubscribeToNewsletter, SubscribeToPush, Offer, Clip, OfferWall, WheelOfFortune,
			Stack, Pouch, Bag, Chest, Vault
		};
		
		/// <summary>
		/// The raw id is expanded by GetFullId before it reaches the base, so Id always holds the
		/// full id that ValueFromId compares against.
		/// </summary>
		protected GoldCoinsPack(VirtualCurrencyPackType packType, String id, bool isFree)
			: base(packType, GetFullId(id, packType), isFree)
		{
		}
		
		/// <summary>
		/// For example, Stack with ".goldcoins.stack" returns ApplicationIapPrefix +
		/// ".goldcoins.stack", while Daily with "daily" returns "daily" unchanged.
		/// </summary>
		private static String GetFullId(String id, VirtualCurrencyPackType packType) {
			switch (packType) {
				case VirtualCurrencyPackType.Stack:
				case VirtualCurrencyPackType.Pouch:
				case VirtualCurrencyPackType.Bag:
				case VirtualCurrencyPackType.Chest:
				case VirtualCurrencyPackType.Vault:
					return AppConfiguration.ApplicationIapPrefix + id;
				default:
					return id;
			}
		}
		
		/// <summary>
		/// Does a linear, ordinal, case-sensitive scan of Values and returns the first pack whose
		/// full id matches. If no pack matches, including when iapId is null, it returns null, so
		/// callers must check the result.
		/// </summary>
		public static GoldCoinsPack ValueFromId(String iapId) {
			foreach (GoldCoinsPack pack in Values) {
				if (pack.Id.Equals(iapId)) {
					return pack;
				}
			}
			return null;
		}
	}
	
}
