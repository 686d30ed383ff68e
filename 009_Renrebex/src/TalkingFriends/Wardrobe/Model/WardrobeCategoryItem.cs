/*
 * Adapts an add-on category for the wardrobe screen, giving its id, its description as the title
 * and an icon path. The icon path is looked up through the store inventory on every read. Whether
 * this is the "my items" category is worked out once, when the object is built.
 */
using Renrebex.TalkingFriends.Addons;

namespace Renrebex.TalkingFriends.Wardrobe.Model
{
    public class WardrobeCategoryItem : IWardrobeItem
    {
        private readonly AddOnCategory addOnCategory;
        private readonly StoreInventory storeInventory;

        private readonly bool myItemsCategory;

        private int goldCoinBalance;

        public WardrobeCategoryItem(AddOnCategory addOnCategory, StoreInventory storeInventory)
        {

            this.addOnCategory = addOnCategory;
            this.storeInventory = storeInventory;

            // This reads the Id property, which returns addOnCategory.Id, so it has to stay after
            // the field is assigned above. Otherwise it would dereference null.
            myItemsCategory = AddOnCategory.MY_ITEMS_CATEGORY_ID.Equals(Id);
        }

        public string Id
        {
            get
            {
                return addOnCategory.Id;
            }
        }

        public string Title
        {
            get
            {
                return addOnCategory.Description;
            }
        }

        public string IconUrl
        {
            get
            {
                // No caching here: every read asks the store inventory again for this category's
                // icon file path.
                return storeInventory.GetCategoryIconFilepath(addOnCategory);
            }
        }

        public AddOnCategory AddOnCategory
        {
            get
            {
                return addOnCategory;
            }
        }

        public bool IsMyItemsCategory
        {
            get
            {
                return myItemsCategory;
            }
        }
    }
}
