using Windows.UI.Xaml.Controls;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    /// <summary>
    /// Share screen of the wardrobe: shows the add-on preview image that is being shared.
    /// </summary>
    public sealed partial class WardrobeImageSharingView : UserControl
    {
        public WardrobeImageSharingView()
        {
            this.InitializeComponent();
        }

        public WardrobePreviewImageView WardrobePreviewImageView
        {
            get { return previewImageView; }
        }
    }
}
