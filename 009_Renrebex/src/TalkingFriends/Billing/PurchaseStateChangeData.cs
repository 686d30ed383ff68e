/*
 * Carries one purchase result as sent with BILLING_PURCHASE_STATE_CHANGE and handed to event
 * trackers. The seven-argument constructor forwards a null purchase token to the full one.
 * JustRestore and PurchaseToken have private setters, so only the constructor sets them, while the
 * other properties stay writable. ToString lists every field in one bracketed line, naming
 * TransactionId as orderId.
 */
using System;
using System.Text;

namespace Renrebex.TalkingFriends.Billing
{
    public class PurchaseStateChangeData
    {
        /// <summary>
        /// Leaves every property at its default: null strings, zero numbers, false flags and the
        /// enum's zero value.
        /// </summary>
        public PurchaseStateChangeData()
        {
        }

        public PurchaseStateChangeData(string orderId, PurchaseState purchaseState, string itemId,
            int quantity, long purchaseTime, String developerPayload, bool justRestore) : this(orderId, purchaseState, itemId, quantity, purchaseTime, developerPayload, justRestore, null)
        {
        }

        public PurchaseStateChangeData(string orderId, PurchaseState purchaseState, string itemId,
            int quantity, long purchaseTime, String developerPayload, bool justRestore, String purchaseToken)
        {
            TransactionId = orderId;
            PurchaseState = purchaseState;
            ItemId = itemId;
            Quantity = quantity;
            PurchaseTime = purchaseTime;
            DeveloperPayload = developerPayload;
            JustRestore = justRestore;
            PurchaseToken = purchaseToken;
        }

        public String TransactionId { get; set; }
        public PurchaseState PurchaseState { get; set; }
        public String ItemId { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// PurchaseManager fills this with TimeUtils.CurrentTimeMillis() taken when the change is
        /// reported.
        /// </summary>
        public long PurchaseTime { get; set; }
        public String DeveloperPayload { get; set; }
        public bool JustRestore { get; private set; }
        /// <summary>
        /// From PurchaseManager this is the receipt XML, or null when there was no receipt.
        /// </summary>
        public String PurchaseToken { get; private set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("PurchaseStateChangeData [orderId=");
            sb.Append(TransactionId);
            sb.Append(", purchaseState=");
            sb.Append(PurchaseState);
            sb.Append(", itemId=");
            sb.Append(ItemId);
            sb.Append(", quantity=");
            sb.Append(Quantity);
            sb.Append(", purchaseTime=");
            sb.Append(PurchaseTime);
            sb.Append(", developerPayload=");
            sb.Append(DeveloperPayload);
            sb.Append(", justRestore=");
            sb.Append(JustRestore);
            sb.Append(", purchaseToken=");
            sb.Append(PurchaseToken);
            sb.Append("]");
            return sb.ToString();
        }
    }
}
