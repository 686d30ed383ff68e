/*
 * Wraps a XAML Image so that it shows a BitmapImage this object creates and owns, and switches the
 * image's visibility. Update assigns that bitmap to the image again, and IsVisible is true only
 * while the image is Visible.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.TalkingFriends.Addons {
    public class AddonOverlay {
        
        public AddonOverlay(Image image) {
            Image = image;
            Bitmap = new BitmapImage();
            Image.Source = Bitmap;
        }

        public BitmapImage Bitmap { get; private set; }
        public Image Image { get; private set; }

        public void Update() {
            Image.Source = Bitmap;
        }
        
        public bool IsVisible {
            get {
                return Image.Visibility == Windows.UI.Xaml.Visibility.Visible;
            }
        }
        
        public void Show() {
            Image.Visibility = Windows.UI.Xaml.Visibility.Visible;
        }

        public void Hide() {
            // Collapsed rather than Hidden, so the image takes no layout space.
            Image.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
        }

    }
    
}
