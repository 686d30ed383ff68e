/*
 * Wraps an AddOn as a wardrobe gift, forwarding id, title and icon to it and deriving a separate
 * gift id. Install state and the animation URL come from AddonInfoParser, and equality and hashing
 * use the gift id alone.
 */
using System;
using Renrebex.TalkingFriends.Wardrobe.Model;

namespace Renrebex.TalkingFriends.Addons
{
	public class AddOnGift : IWardrobeItem
	{
		public AddOn AddOn;

		public const string GIFT_URL_FOLDER = "gifts";
		public const string GIFT_ID_PREFIX = "gift_";
		public const string GIFT_JSON_EXT = ".gift.json";

		public string GiftId;

		public AddOnGift (AddOn wrappedAddOn)
		{
			AddOn = wrappedAddOn;
			// Set once here, so an add-on id of "x" gives the gift id "gift_x".
			GiftId = GIFT_ID_PREFIX + AddOn.Id;
		}

		public string Id { get { return AddOn.Id; } }

		public string Title { get { return AddOn.Description; } }

		public string IconUrl { get { return AddOn.IconUrl; } }

		public AddonInfoState AddonGiftInfoState {
			get {
				// Checks installation under the gift id, not the plain add-on id.
				return AddonInfoParser.IsAddOnInstalled (GiftId, AddOn.AddOnVersion);
			}
		}

		public string FullAnimationUrl {
			get {
				return AddonInfoParser.GetFullAnimationUrl (AddOn.Id, GIFT_URL_FOLDER, AddOn.AnimationUrls);
			}
		}

		public override string ToString ()
		{
			return string.Format ("AddOnGift: {0} -> {1}",
				GiftId, AddOn.ToString ());
		}

		public static bool operator == (AddOnGift a, AddOnGift b)
		{
			// Casting to object compares references without calling this operator again.
			if ((object)a == null || (object)b == null) {
				return (object)a == (object)b;
			} else {
				return a.Equals (b);
			}
		}

		public static bool operator != (AddOnGift a, AddOnGift b)
		{
			return !(a == b);
		}

		public override bool Equals (object obj)
		{
			AddOnGift other = obj as AddOnGift;
			// Gifts that wrap different AddOn objects are equal when their gift ids match.
			return other != null && other.GiftId == GiftId;
		}
		#region GetHashCode() override
		public override int GetHashCode ()
		{
			return GiftId.GetHashCode ();
		}
		#endregion
	}
}
