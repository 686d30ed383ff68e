/*
 * Builds lookup tables of wardrobe wrappers for add-ons and visible categories from an
 * AddOnManager, then answers lookups against them. Init fills every table and must run before any
 * other member, because the maps stay null until then. Add-ons link to categories only through
 * each add-on's CategoryMap. GetAddOnsForCategory therefore scans all add-ons rather than keeping
 * a category index. The "my items" category is remembered separately for direct access.
 */
using System.Collections.Generic;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.VirtualCurrency;

namespace Renrebex.TalkingFriends.Wardrobe.Model
{
    public class WardrobeItems
    {
        private bool init;
        private IDictionary<string, WardrobeAddOnItem> addOnMap;
        private IDictionary<string, WardrobeCategoryItem> categoryMap;
        private WardrobeCategoryItem myItemsCategory;

        public void Init(AddOnManager addOnManager, VcaAccount vcaAccount)
        {
            // The flag is raised before the maps are built, so isInit reports whether Init was
            // entered.
            init = true;
            var allAddOns = addOnManager.GetAllAddOns();
            addOnMap = new Dictionary<string, WardrobeAddOnItem>(allAddOns.Count);
            foreach (var addOn in allAddOns.Values)
            {
                // Dictionary.Add throws ArgumentException if two add-ons share an Id.
                addOnMap.Add(addOn.Id, new WardrobeAddOnItem(addOn, addOnManager.StoreInventory));
            }

            var addOnCategories = addOnManager.GetAddOnCategories();
            categoryMap = new Dictionary<string, WardrobeCategoryItem>(addOnCategories.Count);
            foreach (var addOnCategory in addOnCategories.Values)
            {
                // Hidden categories get no wrapper. GetCategoryItem returns null for them, and if
                // the "my items" category is hidden, GetMyItemsCategory returns null.
                if (!addOnCategory.IsHidden)
                {

                    var isMyItemsCategory = AddOnCategory.MY_ITEMS_CATEGORY_ID.Equals(addOnCategory.Id);

                    var categoryItem = new WardrobeCategoryItem(addOnCategory, addOnManager.StoreInventory);
                    if (isMyItemsCategory)
                    {
                        myItemsCategory = categoryItem;
                    }

                    categoryMap.Add(addOnCategory.Id, categoryItem);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException when an item with the same Id is already present. An existing
        /// entry is never replaced.
        /// </summary>
        public void AddNewAddOn(WardrobeAddOnItem addOnItem)
        {
            addOnMap.Add(addOnItem.Id, addOnItem);
        }

        public WardrobeAddOnItem GetAddOnItem(AddOn addOn)
        {
            // Returns null rather than throwing for an add-on that was not known at Init or added
            // later.
            return addOnMap.ContainsKey(addOn.Id) ? addOnMap[addOn.Id] : null;
        }


        public WardrobeCategoryItem GetCategoryItem(AddOnCategory category)
        {
            return categoryMap.ContainsKey(category.Id) ? categoryMap[category.Id] : null;
        }

        public ICollection<WardrobeCategoryItem> GetCategories()
        {
            return categoryMap.Values;
        }

        /// <summary>
        /// Builds a new list on each call. Its order follows the dictionary's enumeration, not
        /// add-on Position, so callers sort if they need that.
        /// </summary>
        public IList<WardrobeAddOnItem> GetAddOnsForCategory(WardrobeCategoryItem categoryItem)
        {
            IList<WardrobeAddOnItem> addOnItems = new List<WardrobeAddOnItem>();
            foreach (var item in addOnMap.Values)
            {
                // An add-on belongs to a category when its own CategoryMap has the category's id
                // as a key. One add-on can therefore appear in several categories.
                if (item.AddOn.CategoryMap.ContainsKey(categoryItem.Id))
                {
                    addOnItems.Add(item);
                }
            }

            return addOnItems;
        }

        public WardrobeCategoryItem GetMyItemsCategory()
        {
            return myItemsCategory;
        }

        public bool isInit()
        {
            return init;
        }

    }
}
