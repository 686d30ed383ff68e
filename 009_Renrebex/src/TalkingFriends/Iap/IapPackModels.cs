/*
 * Defines the IAP pack and pack item models that Newtonsoft.Json fills from grid JSON. Setting the
 * "items" token during deserialisation rebuilds the pack's name-keyed item map. The price getter
 * chooses between a USD price and a plain price. Both classes can also be built directly through
 * their constructors.
 */
using global::System;
using global::System.Text;
using global::System.Collections.Generic;
using global::Newtonsoft.Json;
using global::Newtonsoft.Json.Linq;

namespace Renrebex.TalkingFriends.Iap
{
    [JsonObject]
    public class IapPack
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("clickUrl")]
        public string ClickUrl { get; set; }

        [JsonProperty("payload")]
        public string Payload { get; set; }

        /// <summary>
        /// Filled from "price" through the Price setter.
        /// </summary>
        string _price;
        /// <summary>
        /// Private, but filled by the serializer because of the attribute. When non-null it
        /// overrides the plain price.
        /// </summary>
        [JsonProperty("priceUSD")]
        string _priceUSD;
        [JsonProperty("price")]
        public string Price
        {
            get
            {
                // The USD price wins whenever it is set. Otherwise an empty or null plain price
                // reads as "0". For example, priceUSD null and price "" gives "0", and priceUSD
                // "1.99" with price "2" gives "1.99".
                return _priceUSD == null ? string.IsNullOrEmpty(_price) ? "0" : _price : _priceUSD;
            }
            set { _price = value; }
        }

        /// <summary>
        /// Keyed by item name. It is replaced each time ItemsToken is set.
        /// </summary>
        public Dictionary<string, IapPackItem> ItemMap { get; set; }

        List<IapPackItem> Items { get; set; }

        JToken _itemsToken;
        [JsonProperty("items")]
        JToken ItemsToken
        {
            get
            {
                return _itemsToken;
            }
            // Each assignment discards the previous map and rebuilds it from the new token.
            // Dictionary.Add throws if two items share a name or an item name is null.
            set
            {
                _itemsToken = value;

                ItemMap = new Dictionary<string, IapPackItem>();
                Items = _itemsToken.AsList<IapPackItem>();

                if (Items != null)
                {
                    foreach (IapPackItem item in Items)
                    {
                        ItemMap.Add(item.Name, item);
                    }
                }
            }
        }

        public IapPack()
        {
            ItemMap = new Dictionary<string, IapPackItem>();
        }

        /// <summary>
        /// this() creates an empty map first, but it is then replaced by the map passed in, which
        /// may be null.
        /// </summary>
        public IapPack(string id, Dictionary<string, IapPackItem> itemMap, string price, string clickUrl,
                       string payload) : this()
        {
            Id = id;
            ItemMap = itemMap;
            Price = price;
            ClickUrl = clickUrl;
            Payload = payload;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("IapPack [id=");
            sb.Append(Id);
            sb.Append(", itemMap=");
            sb.Append(ItemMap);
            sb.Append(", price=");
            sb.Append(Price);
            sb.Append(", clickUrl=");
            sb.Append(ClickUrl);
            sb.Append(", payload=");
            sb.Append(Payload);
            sb.Append("]");

            return sb.ToString();
        }
    }

    [JsonObject]
    public class IapPackItem
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("amount")]
        public int Amount { get; set; }

        [JsonProperty("amountText")]
        public string AmountText { get; set; }

        public IapPackItem()
        {
        }

        public IapPackItem(string name, int amount, string amountText) : this()
        {
            Name = name;
            Amount = amount;
            AmountText = amountText;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("IapPackItem [name=");
            sb.Append(Name);
            sb.Append(", amount=");
            sb.Append(Amount);
            sb.Append(", amountText=");
            sb.Append(AmountText);
            sb.Append("]");

            return sb.ToString();
        }
    }
}
