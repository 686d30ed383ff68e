/*
 * View logic for an IAP purchase screen: it raises CloseView, holds flags for closing after a
 * purchase, showing ads and showing paid items only, has init, show and hide hooks, exposes the
 * purchase manager and removes buy items.
 */
using System;
using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.VirtualCurrency;

namespace Renrebex.TalkingFriends.Iap
{
    public interface IBuyIapViewLogic
    {
        event EventHandler CloseView;

        bool CloseViewOnSuccessfulPurchase { get; set; }

        bool ShouldShowAds { get; set; }

        bool ShowOnlyPaidItems { get; set; }

        void Init();

        void OnShow();

        void OnHide();

        IPurchaseManager PurchaseManager { get; }

        void RemoveItem(VirtualCurrencyBuyItem buyItem);
    }
}
