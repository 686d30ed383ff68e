/*
 * Immutable description of a currency pack, holding its type, id and free flag. Only subclasses
 * such as GoldCoinsPack can create one, through the protected constructor.
 */
using System;

namespace Renrebex.TalkingFriends.VirtualCurrency {
	
	public class VirtualCurrencyPack {
		
		public static String PACKAGE_NAME = String.Empty;
		
		protected VirtualCurrencyPack(VirtualCurrencyPackType packType, String id, bool isFree) {
			PackType = packType;
			Id = id;
			IsFree = isFree;
			// The setters are private and this constructor sets both flags to false, so no
			// instance ever reports true for them.
			IsOffer = false;
			IsSubscriptionToNewsletter = false;
		}
		
		public VirtualCurrencyPackType PackType { get; private set; }
		
		public String Id { get; private set; }
		
		public bool IsFree { get; private set; }
		
		public bool IsOffer { get; private set; }
		
		public bool IsSubscriptionToNewsletter { get; private set; }
		
		public override String ToString() {
			// For example, a Stack pack prints as "Stack (" + its prefixed id + ")".
			return String.Format("{0} ({1})", PackType.ToString(), Id);
		}
	}
	
}
