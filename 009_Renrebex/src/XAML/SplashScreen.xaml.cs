/*
 * Shows a splash image as a modal overlay and later fades it out. Show sets the visible flag under
 * a lock, requires an image, records itself in the static shownSplash, and opens as a modal
 * through NavigationManager. While it is shown, back presses end the app instead of navigating,
 * and the control sits on a high Z-index. Hide clears the flag and fades the control out over 300
 * ms before removing the modal and releasing the back button. SplashScreenComplete hides whichever
 * instance Show last recorded.
 */
using Renrebex.Navigation;
using Renrebex.UI.Animations;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Core;
using Windows.UI;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.Utils;
using Windows.Foundation;

namespace Renrebex.XAML
{
    public sealed partial class SplashScreen : UserControl
    {
        /// <summary>
        /// Guards Show and Hide so each acts only once per visible period; read and written under a
        /// lock on this instance.
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// The splash last shown with Show; SplashScreenComplete hides it.
        /// </summary>
        private static SplashScreen shownSplash;

        public SplashScreen()
        {
            InitializeComponent();
        }

        public BitmapSource ImageUri
        {
            get { return this.SplashImage.Source as BitmapSource; }
            set
            {
                // Only a BitmapImage carries a URI; any other BitmapSource gives a null URI to
                // LoadSplash.
                var bitmap = value as BitmapImage;
                var uri = (bitmap != null) ? bitmap.UriSource : null;

                this.LoadSplash(uri);
            }
        }

        public void LoadSplash(Uri uri)
        {
            this.SplashImage.Source = ImageUtils.GetWriteableBitmap(uri);
        }

        void PreventBackButtonClicks(ref bool cancel)
        {
            // Cancelling swallows the back press so nothing navigates behind the splash; the app
            // is terminated instead.
            cancel = true;
            NavigationManager.TerminateApplication();
        }

        public void Show()
        {
            lock (this)
            {
                if (this.isVisible)
                {
                    return;
                }

                this.isVisible = true;
            }

            if (SplashImage.Source == null)
            {
                throw new ArgumentException("Cannot show splash when there is no image!");
            }

            shownSplash = this;
            NavigationManager.ShowAsModal(this);
            NavigationManager.BackPressed += PreventBackButtonClicks;
            this.SetValue(Canvas.ZIndexProperty, 10000);
        }

        /// <summary>
        /// Called once the game is up: a splash still shown through Show fades out.
        /// </summary>
        public static async void SplashScreenComplete()
        {
            // Cleared before awaiting, so a second call sees null and does nothing.
            SplashScreen splash = shownSplash;
            shownSplash = null;
            if (splash != null)
            {
                await splash.Hide();
            }
        }

        public async Task<bool> Hide()
        {
            lock (this)
            {
                if (!this.isVisible)
                {
                    return false;
                }

                this.isVisible = false;
            }

            AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseIn, beginImediately: true);

            // Waits the same 300 ms as the fade, so the control is removed only after it is fully
            // transparent.
            await Task.Delay(300);

            NavigationManager.HideModalUserControl(this, false);
            // Unsubscribing restores normal back-button handling once the splash is gone.
            NavigationManager.BackPressed -= PreventBackButtonClicks;

            return true;
        }
    }
}
