/*
 * Wraps an add-on for the wardrobe lists. It copies the add-on's id and description as Id and
 * Title, and asks the store inventory once, at construction, for the icon and preview file paths.
 * No property is set outside the constructor.
 */
using Renrebex.TalkingFriends.Addons;

namespace Renrebex.TalkingFriends.Wardrobe.Model
{
    public class WardrobeAddOnItem : IWardrobeItem
    {
        public WardrobeAddOnItem(AddOn addOn, StoreInventory storeInventory)
        {
            AddOn = addOn;
            StoreInventory = storeInventory;

            Id = addOn.Id;
            Title = addOn.Description;
            IconUrl = storeInventory.GetIconFilepath(addOn);
            PreviewImageUrl = storeInventory.GetPreviewOnFilepath(addOn);
        }

        public string Id { get; private set; }
        public string Title { get; private set; }
        public string IconUrl { get; private set; }
        public string PreviewImageUrl { get; private set; }
        public AddOn AddOn { get; private set; }
        public StoreInventory StoreInventory { get; private set; }
    }
}
