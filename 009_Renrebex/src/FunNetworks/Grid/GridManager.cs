/*
 * Keeps one shared copy of the app's grid configuration JSON and answers later queries from it.
 * ParseJson must run first: it stores the object, copies the top-level settings into properties,
 * sets the crash-report email, passes the same JSON to the IAP pack, store, coin and add-on
 * setups, and then checks for pending purchases. Share texts and SelectGridJsonParameter read the
 * stored object on each call. Before any parse they return an empty result, null or default.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Reflection;
using global::System.Text;
using global::Newtonsoft.Json;
using global::Newtonsoft.Json.Linq;
using global::Renrebex.TalkingFriends.Billing;
using global::Renrebex.TalkingFriends.Iap;
using global::Renrebex.TalkingFriends.Addons;
using global::Renrebex.TalkingFriends.VirtualCurrency;
using global::Renrebex.WinUtils.Log;

namespace Renrebex.FunNetworks.Grid
{
    public class GridManager
    {
        /// <summary>
        /// Single shared instance. The constructor is protected, so outside code uses this field.
        /// </summary>
        public static GridManager Instance = new GridManager();

        private bool gridEnableAgeGate;

        private JObject gridJObject;
        protected JObject GridJObject
        {
            get { return gridJObject; }
            set { gridJObject = value; }
        }

        public bool FirstInstall { get; private set; }

        public string InfoShopUrl { get; private set; }

        public string InfoWebsiteUrl { get; private set; }

        public string MusicVideoName { get; private set; }

        public string MusicVideoFullVersionUrl { get; private set; }

        public string CrashLogEmailAddress { get; private set; }

        protected GridManager()
        {
        }

        public void ParseJson(string json)
        {
            ParseJson(JObject.Parse(json));
        }

        public void ParseJson(JObject json)
        {
            // Stored first because ParseShareText and SelectGridJsonParameter read this field
            // later, not the argument.
            gridJObject = json;

            FirstInstall = gridJObject.ParseProperty<bool>("firstInstall", false);

            InfoShopUrl = gridJObject.ParseProperty("infoShopUrl");
            InfoWebsiteUrl = gridJObject.ParseProperty("infoWebsiteUrl");
            MusicVideoName = gridJObject.ParseProperty("musicVideoName");
            MusicVideoFullVersionUrl = gridJObject.ParseProperty("musicVideoFullVersionUrl");

            gridEnableAgeGate = gridJObject.ParseProperty<bool>("ageScreen", false);

            CrashLogEmailAddress = gridJObject.ParseProperty<string>("sendCrashReport", String.Empty);

            // The logger's address is changed only when the grid supplies a non-empty value.
            if (!String.IsNullOrEmpty(CrashLogEmailAddress))
            {
                Renrebex.WinUtils.Log.Logger.SetEmailAddress(CrashLogEmailAddress);
            }

            SetupAccountData(json);

            // Runs last, after all account data has been set up from this JSON.
            PurchaseManager.Instance.CheckForPendingPurchases();
        }

        public bool ShouldShowAgeGate
        {
            get
            {
				// Development builds always show the gate, whatever the grid's "ageScreen" flag
				// says.
				return TalkingFriends.TalkingFriendsSettings.IsDevel || gridEnableAgeGate;
            }
        }

        /// <summary>
        /// Collects id-to-text pairs from every "sharingPromoText" entry whose "name" equals the
        /// given name. If several entries match, they merge into one dictionary and the first text
        /// for each id wins. Any exception while reading is swallowed, and the dictionary is
        /// returned holding whatever was added before it.
        /// </summary>
        public Dictionary<string, string> ParseShareText(string name)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (gridJObject == null)
            {
                return dict;
            }

            try
            {
                JArray jsonArray = gridJObject["sharingPromoText"] as JArray;

                foreach (JObject shareTextJson in jsonArray)
                {
                    JToken nameToken = null;
                    shareTextJson.TryGetValue("name", out nameToken);
                    if (nameToken != null && (string) nameToken == name)
                    {
                        ParseShareTextJson(shareTextJson, dict);
                    }
                }
            }
            catch
            {
            }

            return dict;
        }

        private void ParseShareTextJson(JObject shareTextJson, Dictionary<string, string> dict)
        {
            JToken listToken = null;
            shareTextJson.TryGetValue("list", out listToken);

            // "list" may be a single object or an array of objects. Each form is handled below.
            JArray listJsonArray = (listToken.Type == JTokenType.Array) ? (JArray) listToken : null;
            JObject listJson = (listToken.Type == JTokenType.Object) ? (JObject) listToken : null;

            if (listJson != null)
            {
                ParseSharingText(listJson, dict);
            }
            else if (listJsonArray != null)
            {
                foreach (JObject shareTextInnerJson in listJsonArray)
                {
                    ParseSharingText(shareTextInnerJson, dict);
                }
            }
        }

        private static void ParseSharingText(JObject shareText, Dictionary<string, string> dictionary)
        {
            if (shareText == null || dictionary == null) return;

            JToken idToken = null;
            shareText.TryGetValue("id", out idToken);
            JToken textToken = null;
            shareText.TryGetValue("text", out textToken);

            string idString = idToken.Type == JTokenType.String ? (string) idToken : null;
            string textString = idToken.Type == JTokenType.String ? (string) textToken : null;

            // Pairs with a missing id or text are skipped. Duplicate ids keep the earlier text.
            if (idString != null && textString != null && !dictionary.ContainsKey(idString))
            {
                dictionary.Add(idString, textString);
            }
        }

        /// <summary>
        /// Falls back in two stages. With shareType "x" and service "twitter", it returns the
        /// "twitter" text under "x", then the "default" text under "x", then "twitter" under
        /// "default", then "default" under "default". If none exists, it returns null.
        /// </summary>
        public string GetShareText(string shareType, string service)
        {
            if (shareType == null) shareType = "default";
            if (service == null) service = "default";

            Dictionary<string, string> tempDict = ParseShareText(shareType);

            if (tempDict.ContainsKey(service))
            {
                return tempDict[service];
            }
            else if (tempDict.ContainsKey("default"))
            {
                return tempDict["default"];
            }

            tempDict = ParseShareText("default");

            if (tempDict.ContainsKey(service))
            {
                return tempDict[service];
            }
            else if (tempDict.ContainsKey("default"))
            {
                return tempDict["default"];
            }

            return null;
        }

        /// <summary>
        /// Evaluates a JSON path query against the stored grid object and converts the match to T.
        /// A missing token, a failed conversion or an unparsed grid all yield default(T).
        /// </summary>
        public T SelectGridJsonParameter<T>(string query)
        {
            T result = default(T);

            try
            {
                JToken token = gridJObject.SelectToken(query);

                if (token != null)
                {
                    result = token.ToObject<T>();
                }
            }
            catch
            {
                return result;
            }

            return result;
        }

        private void SetupAccountData(JObject json)
        {
            IapPackManager.Instance.Setup(json);
            // Set before StoreInventory.Setup so the configured size is in place while the
            // inventory is built. A size of zero or less keeps the inventory's own value.
            if (Renrebex.Core.AppConfiguration.AddonIconSize > 0)
            {
                StoreInventory.Instance.IconSize = Renrebex.Core.AppConfiguration.AddonIconSize;
            }
            StoreInventory.Instance.Setup(json);
            // The coin account and then the add-on catalogue (which needs the store inventory
            // ready) come from the same grid data.
            GoldCoinsManager.Instance.Setup(json);
            if (AddOnManager.Instance != null)
            {
                AddOnManager.Instance.SetupAddOns(json);
            }
        }
    }
}
