/*
 * Keeps the image-sharing list helper given by the caller, and takes the AppManager singleton when
 * it is created. Publish takes a composed image and an item name.
 */
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.Core;
using Renrebex.TalkingFriends.Wardrobe;

namespace Renrebex.TalkingFriends.Wardrobe
{
    public class WardrobePublisher
    {
        private readonly ImageSharingListViewHelper imageSharingListViewHelper;
        private readonly AppManager appManager = AppManager.Instance;

        public WardrobePublisher(ImageSharingListViewHelper imageSharingListViewHelper)
        {
            this.imageSharingListViewHelper = imageSharingListViewHelper;
        }

        public void Publish(BitmapImage composedImage, string itemName)
        {
        }
    }
}
