/*
 * Builds the list of rows shown on the buy screen from the pack manager's packs, using the derived
 * class to turn each pack into a row. PrepareBuyItems resolves every pack and then chooses which
 * rows remain. Devel and prod settings keep all of them. Without billing only free rows remain.
 * Otherwise a paid row is kept only if it has not been bought and the store lists its id. Every
 * branch after resolution returns free rows before paid ones and keeps their order within each
 * group. ResolveIapPack calls the two abstract hooks in order: GetPack first, then GetBuyItem with
 * that pack.
 */
using System;
using System.Collections.Generic;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Iap;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public abstract class VirtualCurrencyBuyState
    {
        //ref
        private VirtualCurrencyPurchaseHelper purchaseHelper;

        //data
        private List<VirtualCurrencyBuyItem> buyItems;
        private VirtualCurrencyPack lastFreeToothPastePack;
        private VirtualCurrencyBuyItem pushItem;
        private VirtualCurrencyBuyItem newsletterItem;
        private VirtualCurrencyBuyItem dailyReminderItem;
        private VirtualCurrencyBuyItem youtubeSubscribeItem;
        private bool ageCheckResult;
        private int nOffersSetUp;
        

        public VirtualCurrencyBuyState(VirtualCurrencyPurchaseHelper purchaseHelper)
        {
            this.purchaseHelper = purchaseHelper;
        }

        protected VirtualCurrencyPurchaseHelper PurchaseHelper
        {
            get { return purchaseHelper; }
            private set { purchaseHelper = value; }
        }

        public IBuyIapViewLogic BuyViewLogic { get; set; }

        /// <summary>
        /// Resets only the cached rows. The last-pack, age-check and offer-count fields keep their
        /// values.
        /// </summary>
        private void ClearData()
        {
            buyItems = null;
            pushItem = null;
            newsletterItem = null;
            dailyReminderItem = null;
            youtubeSubscribeItem = null;
        }

        #region PrepareBuyItems API
        /// <summary>
        /// On an empty pack map this returns at once, before nOffersSetUp is reset.
        /// </summary>
        public virtual List<VirtualCurrencyBuyItem> PrepareBuyItems(string callerId = null)
        {
            buyItems = new List<VirtualCurrencyBuyItem>();

			var packMap = purchaseHelper.IapPackManager.IapPackMap;
			if (packMap.IsEmpty())
			{
				return buyItems;
			}

            nOffersSetUp = 0;

            // Packs for which the derived class returns null are skipped, so the result never
            // holds null rows.
            foreach (IapPack iapPack in packMap.Values)
            {
                VirtualCurrencyBuyItem buyItem = ResolveIapPack(iapPack);
				if (buyItem != null)
				{
					buyItems.Add(buyItem);
				}	
			}
            
            IPurchaseManager purchaseManager = purchaseHelper.PurchaseManager;
			
			List<VirtualCurrencyBuyItem> retList = new List<VirtualCurrencyBuyItem>();

			// Under these settings billing availability and store ids are not consulted, and every
			// resolved row is returned.
			if (TalkingFriendsSettings.IsDevel || TalkingFriendsSettings.IsProd)
			{
				foreach (var buyItem in buyItems)
				{
					if (buyItem.Pack.IsFree)
					{
						retList.Add(buyItem);
					}
				}
				foreach (var buyItem in buyItems)
				{
					if (!buyItem.Pack.IsFree)
					{
						retList.Add(buyItem);
					}
				}
				return retList;
			}

			// Without billing, paid rows are dropped.
			if (!purchaseManager.IsBillingAvailable())
			{
				foreach (var buyItem in buyItems)
				{
					if (buyItem.Pack.IsFree)
					{
						retList.Add(buyItem);
					}
				}
				return retList;
			}

			ISet<string> storeIapIds = purchaseManager.GetAllIapIds();
			// Replaces the buyItems field with the filtered list. Free rows always pass. A paid
			// pack survives only if it has not been bought and its id is in the store's set.
			buyItems = buyItems.FindAll(item => item.Pack.IsFree || (!purchaseManager.HasBoughtIap(item.Pack.Id) && storeIapIds.Contains(item.Pack.Id)));

			foreach (var buyItem in buyItems)
			{
				if (buyItem.Pack.IsFree)
				{
					retList.Add(buyItem);
				}
			}
			foreach (var buyItem in buyItems)
			{
				if (!buyItem.Pack.IsFree)
				{
					retList.Add(buyItem);
				}
			}
            return retList;
        }

        protected VirtualCurrencyBuyItem ResolveIapPack(IapPack iapPack)
        {
            string packId = iapPack.Id;

            VirtualCurrencyPack vcPack = GetPack(iapPack);
            VirtualCurrencyBuyItem buyItem = GetBuyItem(vcPack, iapPack);
            return buyItem;
        }

        /// <summary>
        /// Builds a row for a free pack with no price and no amount text. A missing or non-positive
        /// amount gives null.
        /// </summary>
        protected VirtualCurrencyBuyItem ResolveFreePack(VirtualCurrencyPack pack)
        {
            int? itemAmount = purchaseHelper.GetPackItemAmount(pack);
            
            if (!itemAmount.HasValue || itemAmount <= 0)
            {
                return null;
            }
            
            VirtualCurrencyBuyItem buyItem = new VirtualCurrencyBuyItem(null, itemAmount, pack, null);
            
            return buyItem;
        }
        #endregion


        /// <summary>
        /// Walks the eligible free rows (skipping paid ones, offers, and newsletter subscriptions
        /// when the age check failed) and returns the row that follows lastPack. With eligible rows
        /// A, B, C: a lastPack of B returns C, and a lastPack of C returns null. A null lastPack
        /// matches on the first pass, because the previous row starts as null, so it returns A.
        /// </summary>
        private VirtualCurrencyBuyItem GetNextFreeItem(VirtualCurrencyPack lastPack, IList<VirtualCurrencyBuyItem> buyItems)
        {
            VirtualCurrencyBuyItem beforeLastPackItem = null;
            foreach (VirtualCurrencyBuyItem item in buyItems)
            {
                if (!item.Pack.IsFree)
                {
                    continue;
                }
                if (!ageCheckResult && item.Pack.IsSubscriptionToNewsletter)
                {
                    continue;
                }
                if (item.Pack.IsOffer)
                {
                    continue;
                }
                // Casting to object compares references, so an overloaded == on the pack type is
                // not used.
                if ((object)lastPack == (object)beforeLastPackItem?.Pack)
                {
                    return item;
                }
                beforeLastPackItem = item;
            }
            return null;
        }


        protected abstract VirtualCurrencyPack GetPack(IapPack pack);
        protected abstract VirtualCurrencyBuyItem GetBuyItem(VirtualCurrencyPack pack, IapPack iapPack);
    }
}
