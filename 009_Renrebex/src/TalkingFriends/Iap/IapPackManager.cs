/*
 * Keeps one lazily created catalogue of IAP packs, built by Setup from the "iapuPacks" array of a
 * JSON object into a map keyed by pack id. Setup must run first: every lookup goes through
 * GetPack, which asserts that the map exists, and a failed or empty parse leaves it null. Price
 * lookups prefer the purchase manager's store price and fall back to the pack's own price text.
 * The other getters return pack or item fields, or null when an id is unknown.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Renrebex.TalkingFriends.Billing;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.Iap
{
    public class IapPackManager
    {
        private const string TAG = "IapPackManager";

        private static IapPackManager instance;
        public static IapPackManager Instance
        {
            get
            {
                // Created on first access without locking, so concurrent first calls could each
                // construct one.
                if (instance == null)
                {
                    instance = new IapPackManager();
                }
                return instance;
            }
        }


        /// <summary>
        /// Stays null until Setup finds at least one valid pack; IsReady and AssertReady test
        /// exactly this.
        /// </summary>
        private Dictionary<string, IapPack> iapPackMap;


        private IapPackManager()
        {
        }


        public bool IsReady
        {
            get
            {
                return iapPackMap != null;
            }
        }

        public IReadOnlyDictionary<string, IapPack> IapPackMap
        {
            get
            {
                if (iapPackMap == null) return null;
                return iapPackMap;
            }
        }


        public void Setup(JObject jsonObject)
        {
            try
            {
                // Each call replaces the whole map, so a later Setup with no valid packs sets it
                // back to null and IsReady becomes false.
                iapPackMap = UnmarshallIapPacks(jsonObject);
            }
            catch (Exception t)
            {
                Logger.ErrorT(TAG, t, "Cannot unmarshall IAP packs");
            }
        }

        private Dictionary<string, IapPack> UnmarshallIapPacks(JObject jsonObject)
        {
            Dictionary<string, IapPack> resultMap = new Dictionary<string, IapPack>();

            try
            {
                List<IapPack> iapPackList = null;
                JToken token;
                // A missing key leaves token null, so the result stays empty and the method
                // returns null.
                jsonObject.TryGetValue("iapuPacks", out token);
                if (token != null)
                {
                    iapPackList = token.AsList<IapPack>();
                    foreach (IapPack jsonIapPack in iapPackList)
                    {
                        // skip invalid packs (ones without items)
                        if (jsonIapPack.ItemMap.Values.Count == 0) continue;
                        // Add throws on a duplicate pack id; the catch below then ends the loop,
                        // keeping only the packs added before it.
                        resultMap.Add(jsonIapPack.Id, jsonIapPack);
                    }
                }
            }
            catch (Exception t)
            {
                Logger.ErrorT(TAG, t, "Cannot unmarshall IAP packs");
            }

            // An empty result becomes null rather than an empty map, so "no valid packs" and
            // "never set up" look the same to IsReady.
            if (resultMap.Count == 0)
            {
                Logger.WarnT(TAG, "No valid IAP packs found");
                return null;
            }

            return resultMap;
        }


        private void AssertReady()
        {
            Assert.IsTrue(IsReady, "Not ready");
        }


        private IapPack GetPack(String iapPackId)
        {
            AssertReady();

            IapPack iapPack;
            // An unknown id yields null instead of an exception, which every public getter passes
            // on.
            if (!iapPackMap.TryGetValue(iapPackId, out iapPack)) return null;
            return iapPack;
        }

        private IapPackItem GetPackItem(String iapPackId, String itemId)
        {
            AssertReady();

            IapPack iapPack = GetPack(iapPackId);
            if (iapPack == null) return null;

            IapPackItem iapPackItem;
            if (!iapPack.ItemMap.TryGetValue(itemId, out iapPackItem)) return null;
            return iapPackItem;
        }


        public String GetPrice(String iapPackId)
        {
            AssertReady();

            // iap pack
            IapPack iapPack = GetPack(iapPackId);
            if (iapPack == null) return null;

            // IAP
            if (PurchaseManager.Instance != null)
            {
                // Try to return Windows Phone IAP
                String price = PurchaseManager.Instance.GetPrice(iapPackId);
                if (price != null) return price;
            }

            // We get here for special iap3 packs. Return unparsed JSON data
            return iapPack.Price;
        }

        public String GetClickUrl(String iapPackId)
        {
            IapPack iapPack = GetPack(iapPackId);
            if (iapPack != null)
                return iapPack.ClickUrl;

            return null;
        }

        public String GetPayload(String iapPackId)
        {
            IapPack iapPack = GetPack(iapPackId);
            if (iapPack != null)
                return iapPack.Payload;

            return null;
        }

        public int? GetAmount(String iapPackId, String itemId)
        {
            IapPackItem iapPackItem = GetPackItem(iapPackId, itemId);
            // An unknown pack or item gives 0, not null, so callers cannot tell a missing item
            // from a zero amount.
            return iapPackItem == null ? 0 : iapPackItem.Amount;
        }

        public String GetAmountText(String iapPackId, String itemId)
        {
            IapPackItem iapPackItem = GetPackItem(iapPackId, itemId);
            if (iapPackItem != null)
                return iapPackItem.AmountText;

            return null;
        }
    }
}
