/*
 * Shows one add-on as a full page: its title, a preview background image and a buttons control
 * that is handed the item. Init wires the buttons control to the shared state manager and should
 * run once before the first UpdateView. Each UpdateView refreshes the title and buttons and
 * reloads the background only when the preview path changed, then enables the page. Tapping the
 * background opens the add-on's click-through link when one is set and a connection is available.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.Utils;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeAddOnPreviewPageView : UserControl
    {
        /// <summary>
        /// Static, so every page instance shares this one fallback bitmap.
        /// </summary>
        private static BitmapImage defaultPreviewBitmap = new BitmapImage(CommonUtils.CreatePlatformUri("/Images/consumables/wardrobe_preview_default_bg.jpg", "TalkingFriends"));

        private bool init;

        private UiStateManager stateManager;
        /// <summary>
        /// Preview path last applied. UpdateBackgroundImage compares against it to skip reloading
        /// the same image.
        /// </summary>
        private string iconUrl;

        public WardrobeAddOnPreviewPageView()
        {
            InitializeComponent();

            itemTitleTextBlock.FlowDirection = LocalizationManager.FlowDirection;

            backgroundImage.Tapped += backgroundImage_Tapped;
        }

        private void backgroundImage_Tapped(object sender, object e)
        {
            // Items with no OnClickUrl ignore taps entirely.
            if ( !string.IsNullOrEmpty(WardrobeAddOnItem.AddOn.OnClickUrl) ) {
                if (CommonUtils.IsInternetConnectionAvailable())
                {
                    var uri = new System.Uri(WardrobeAddOnItem.AddOn.OnClickUrl);
                    // The launch is not awaited, so the handler returns at once.
                    Windows.System.Launcher.LaunchUriAsync(uri);                            
                }
                else
                {
                    CommonUtils.ShowNoInternetDialogAsync();
                }
            }
            
        }

        public WardrobeAddOnItem WardrobeAddOnItem { get; set; }

        public BitmapImage PreviewImage { get; private set; }

        internal void Init(UiStateManager stateManager)
        {
            // Repeated Init calls are ignored, so the state manager passed first stays on the
            // buttons control.
            if (init)
            {
                return;
            }
            init = true;

            // Starting empty means the first item with a non-empty preview path always loads. An
            // item whose path is empty matches and leaves the background as it was.
            iconUrl = string.Empty;
            buttonsControl.StateManager = stateManager;
            buttonsControl.SetShowPriceOnly(false);
        }

        internal void UpdateView(WardrobeAddOnItem wardrobeAddOnItem)
        {
            // The property is set first because UpdateBackgroundImage and the tap handler read it.
            WardrobeAddOnItem = wardrobeAddOnItem;
            
            buttonsControl.SetShowPriceOnly(false);
            buttonsControl.SetShowOnOffButtonOnly(false);
            buttonsControl.UpdateView(wardrobeAddOnItem);
            itemTitleTextBlock.Text = wardrobeAddOnItem.Title;

            UpdateBackgroundImage();

            Activate();
        }

        private void UpdateBackgroundImage()
        {
            var oldIconUrl = iconUrl;

            iconUrl = WardrobeAddOnItem.PreviewImageUrl;

            // For example, showing the same add-on twice returns here the second time and keeps
            // the current bitmap and PreviewImage.
            if (iconUrl == oldIconUrl)
            {
                return;
            }

            try
            {
                // The path is taken as relative to the app's local data folder. A malformed path
                // makes the Uri constructor throw, which falls through to the default image.
                var iconSource = new System.Uri("ms-appdata:///local/" + iconUrl);
                var newImageBitmap = new BitmapImage(iconSource);
                PreviewImage = newImageBitmap;
                backgroundImage.Source = newImageBitmap; 
            }
            catch(System.Exception)
            {
                SetDefaultBackgroundImage();
            }
        }

        private void SetDefaultBackgroundImage()
        {
            // Clearing the path ensures the next UpdateView with any non-empty path retries the
            // load.
            iconUrl = string.Empty;
            PreviewImage = null;
            backgroundImage.Source = defaultPreviewBitmap;
        }

        internal void Activate()
        {
            IsEnabled = true;
            buttonsControl.Activate();
        }

        internal void Deactivate()
        {
            // Teardown runs in the reverse order of Activate: the buttons control is deactivated
            // before the page is disabled.
            buttonsControl.Deactivate();
            IsEnabled = false;
        }

    }
}
