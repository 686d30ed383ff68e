/*
 * A page that plays a video whose Uri arrives in the navigation arguments under VideoUriKey. The
 * page locks to portrait and loads the video when it is navigated to or the window becomes
 * visible. It saves the playback position and switches to landscape when it is left or hidden. The
 * saved position becomes the start position the next time the video loads. Closing the control
 * navigates back.
 */
using System;
using Windows.ApplicationModel;
using Windows.UI.Core;
using Renrebex.Navigation;
using Renrebex.WinUtils.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using Orientation = Renrebex.WinUtils.Utils.Orientation;

namespace Renrebex.XAML {
    public sealed partial class VideoPreviewPage : Page {
        public const String VideoUriKey = "videoUri";

        /// <summary>
        /// A null value means no position is saved; UpdateOrientationAndPlayVideo leaves the
        /// control's existing start position in place in that case.
        /// </summary>
        private TimeSpan? videoPosition;
        
        public VideoPreviewPage() {
            InitializeComponent();
            NavigationManager.RegisterPage(this);

            VideoElement.Finished += VideoElementCloseTapped;
            // Removed again in OnNavigatedFrom so a page that has been left stops reacting to
            // window visibility.
            Window.Current.VisibilityChanged += OnVisibilityChanged;
        }

        private void OnVisibilityChanged(object sender, VisibilityChangedEventArgs e) {
            if (e.Visible) {
                UpdateOrientationAndPlayVideo();
            } else {
                StopAndSaveVideoPlayback();
            }
        }

        private void ApplicationSuspending(object sender, SuspendingEventArgs e) {
            StopAndSaveVideoPlayback();
        }

        private void ApplicationResuming(object sender, object e) {
            UpdateOrientationAndPlayVideo();
        }

        private void VideoElementCloseTapped(object sender, object e) {
            NavigationManager.GoBack();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e) {
            base.OnNavigatedTo(e);
            UpdateOrientationAndPlayVideo();
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e) {
            base.OnNavigatedFrom(e);
            StopAndSaveVideoPlayback();
            Window.Current.VisibilityChanged -= OnVisibilityChanged;
        }

        public void UpdateOrientationAndPlayVideo() {
            OrientationUtils.ChangeOrientation(new Orientation[] { Orientation.Portrait, Orientation.PortraitFlipped });

            if (NavigationManager.LastTransitionArguments.ContainsKey(VideoUriKey)) {
                var uri = NavigationManager.LastTransitionArguments[VideoUriKey] as Uri;
                if (uri != null) {
                    // The control stops here and starts playing in its MediaOpened handler, which
                    // applies the start position set just below.
                    VideoElement.VideoSource = uri;
                    VideoElement.HideReplay();
                    if (videoPosition.HasValue) {
                        VideoElement.VideoStartPosition = videoPosition.Value;
                    }
                }
            }
        }

        public void StopAndSaveVideoPlayback() {
            // Example: a finished 60 s video saves 55 s, so the last five seconds play again; a
            // position of zero saves null.
            videoPosition = VideoElement.HasFinishedPlaying ? VideoElement.VideoDuration - TimeSpan.FromMilliseconds(5000) :
                (VideoElement.VideoPosition > TimeSpan.FromMilliseconds(0) ? VideoElement.VideoPosition : (TimeSpan?)null);
            OrientationUtils.ChangeOrientation(new Orientation[] { Orientation.Landscape });
        }

    }
}
