/*
 * Holds the details of one completed purchase (product, transaction, price with its currency and
 * the receipt XML), with a text form that leaves out the XML.
 */
using System;

namespace Renrebex.FunNetwork.Store
{
    public class ReceiptData
    {
        public string ProductId { get; set; }

        public Guid TransactionId { get; set; }

        public decimal Price { get; set; }

        public string CurrencyId { get; set; }

        public string ReceiptXml { get; set; }

        public override string ToString()
        {
            return string.Format("[ReceiptData: ProductId={0}, TransactionId={1}, Price={2}, CurrencyId={3}]", ProductId, TransactionId, Price, CurrencyId);
        }
    }
}
