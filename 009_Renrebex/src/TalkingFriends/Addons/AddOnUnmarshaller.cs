/*
 * Turns the parsed store inventory JSON into lookup tables, all read from under "storeInventory":
 * categories by ID, add-ons by ID with their categories linked, and the set of withdrawn add-on
 * IDs. Categories must be unmarshalled first, because UnmarshallAddOns links each add-on to
 * entries of that dictionary and returns null when it is null. Each public method wraps its
 * internal counterpart in a try/catch that logs, and the internal methods also catch and log their
 * own errors, so a parse failure keeps whatever entries were added before it. Categories and
 * add-ons come back as null rather than empty when none are found, while withdrawn IDs come back
 * as an empty set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Renrebex.WinUtils.Log;

namespace Renrebex.TalkingFriends.Addons
{
    public class AddOnUnmarshaller
    {
        private const string TAG = "AddOnUnmarshaller";

        public static IDictionary<string, AddOnCategory> UnmarshallCategories(JObject jsonObject)
        {
            Dictionary<string, AddOnCategory> categories = null;
            try
            {
                categories = UnmarshallCategoriesInternal(jsonObject);
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall categories");
            }
            return categories;
        }

        public static IDictionary<string, AddOn> UnmarshallAddOns(JObject jsonObject, IDictionary<string, AddOnCategory> categories)
        {
            // Without categories no add-on could be linked, so parsing is skipped entirely.
            if (categories == null)
            {
                return null;
            }
            Dictionary<string, AddOn> addOns = null;
            try
            {
                addOns = UnmarshallAddOnsInternal(jsonObject, categories);
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall addons");
            }
            return addOns;
        }

        public static ISet<string> UnmarshallWithdrawns(JObject jsonObject)
        {
            HashSet<string> withdrawns = null;
            try
            {
                withdrawns = UnmarshallWithdrawnsInternal(jsonObject);
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall withdrawn addons");
            }
            return withdrawns;
        }

        private static Dictionary<string, AddOnCategory> UnmarshallCategoriesInternal(JObject jsonObject)
        {
            Dictionary<string, AddOnCategory> categories = new Dictionary<string, AddOnCategory>();
            try
            {
                List<AddOnCategory> cats = null;
                // A missing path leaves the dictionary empty, which leads to the null return
                // below.
                var catsToken = jsonObject.SelectToken("storeInventory.categories");
                if (catsToken != null)
                {
                    cats = catsToken.AsList<AddOnCategory>();
                    foreach (AddOnCategory cat in cats)
                    {
                        // A duplicate or null category Id makes Add throw. The catch below logs
                        // it, keeps the categories added before that point and drops the rest.
                        categories.Add(cat.Id, cat);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall addon categories");
            }
            // Callers get null, not an empty dictionary, both when the key is missing and when the
            // first entry fails.
            if (categories.Count == 0)
            {
                Logger.WarnT(TAG, "No addon categories found");
                return null;
            }
            return categories;
        }

        private static Dictionary<string, AddOn> UnmarshallAddOnsInternal(JObject jsonObject, IDictionary<string, AddOnCategory> cats)
        {
            Dictionary<string, AddOn> addOns = new Dictionary<string, AddOn>();
            try
            {
                List<AddOn> aos = null;
                var aosToken = jsonObject.SelectToken("storeInventory.addOns");
                if (aosToken != null)
                {
                    aos = aosToken.AsList<AddOn>();
                    foreach (AddOn ao in aos)
                    {
                        // When the "categories" key is absent, Categories is the empty list from
                        // the AddOn constructor and this loop does nothing.
                        foreach (String cat in ao.Categories)
                        {
                            if (!cats.ContainsKey(cat))
                            {
                                Logger.WarnT(TAG, "Category '" + cat + "' does not exist");
                            }
                            else
                            {
                                // Links the shared AddOnCategory instance, so every add-on in one
                                // category points to the same object. A category ID listed twice
                                // for one add-on makes Add throw, which ends parsing through the
                                // catch below before this add-on is stored.
                                ao.CategoryMap.Add(cat, cats[cat]);
                            }
                        }
                        if (ao.CategoryMap.Count == 0)
                        {
                            Logger.WarnT(TAG, "Addon '" + ao.Id + "' does not have a category");
                        }
                        // Add-ons without any known category are still stored. A duplicate Id
                        // throws here and stops parsing, keeping the add-ons added earlier.
                        addOns.Add(ao.Id, ao);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall addons");
            }
            if (addOns.Count == 0)
            {
                Logger.WarnT(TAG, "No addons found");
                return null;
            }
            return addOns;
        }

        private static HashSet<string> UnmarshallWithdrawnsInternal(JObject jsonObject)
        {
            HashSet<string> withdrawns = new HashSet<string>();
            try
            {
                var withsToken = jsonObject.SelectToken("storeInventory.withdrawnAddOnIds");
                if (withsToken != null)
                {
                    // Duplicate IDs collapse into one entry. If conversion throws, the empty set
                    // created above is returned.
                    withdrawns = new HashSet<string>(withsToken.AsList<string>());
                }
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Cannot unmarshall withdrawn addons");
            }
            return withdrawns;
        }

    }
}
