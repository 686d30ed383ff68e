/*
 * Holds one gold-coin pack offer for display: a price text, an optional coin count, the pack, an
 * optional click URL, an optional payload and an amount text. The two shorter constructors chain
 * into the six-argument one and pass null for the URL and payload they lack. Properties are set
 * only there.
 */
using System;
using System.Text;
using Renrebex.TalkingFriends.VirtualCurrency;

namespace Renrebex.TalkingFriends.Wardrobe.Model
{
    public class WardrobeBuyGCItem
    {
        public string Price { get; private set; }
        public int? GoldCoins { get; private set; }
        public GoldCoinsPack GoldCoinsPack { get; private set; }
        public Uri ClickUrl { get; private set; }
        public string Payload { get; private set; }
        public string AmountText { get; private set; }

        /// <summary>
        /// Example: new WardrobeBuyGCItem(price, 500, pack, text) passes through the five-argument
        /// constructor with clickUrl null, then the six-argument one with payload null.
        /// </summary>
        public WardrobeBuyGCItem(string price, int? goldCoins, GoldCoinsPack pack, string amountText)
            : this(price, goldCoins, pack, null, amountText)
        {
        }

        public WardrobeBuyGCItem(string price, int? goldCoins, GoldCoinsPack pack, Uri clickUrl, string amountText)
            : this(price, goldCoins, pack, clickUrl, null, amountText)
        {
        }

        public WardrobeBuyGCItem(string price, int? goldCoins, GoldCoinsPack pack, Uri clickUrl, string payload,
            string amountText)
        {
            Price = price;
            GoldCoins = goldCoins;
            GoldCoinsPack = pack;
            ClickUrl = clickUrl;
            Payload = payload;
            AmountText = amountText;
        }

        /// <summary>
        /// Lists every property inside brackets. Null values such as a missing click URL, payload
        /// or coin count add nothing after their label, so they print as "clickUrl=, payload=".
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("WardrobeBuyGCItem [price=");
            builder.Append(Price);
            builder.Append(", getGoldCoins=");
            builder.Append(GoldCoins);
            builder.Append(", goldCoinsPack=");
            builder.Append(GoldCoinsPack);
            builder.Append(", clickUrl=");
            builder.Append(ClickUrl);
            builder.Append(", payload=");
            builder.Append(Payload);
            builder.Append(", amountText=");
            builder.Append(AmountText);
            builder.Append("]");
            return builder.ToString();
        }
    }
}
