/*
 * A popup control that plays one video and can replay it, with a close button. Setting VideoSource
 * stops playback and clears the finished flag. AutoPlay is off, so playback starts only from
 * MediaOpened. MediaOpened can first resize the video to fill the screen height, then plays and
 * seeks to VideoStartPosition. MediaEnded shows the replay overlay and sets the flag read through
 * HasFinishedPlaying. ShowAsync and HideAsync fade the control's opacity over 300 ms.
 */
using System;
using System.Threading.Tasks;
using Renrebex.Navigation;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Renrebex.XAML {
    public sealed partial class VideoPreviewControl : UserControl, ISimplePopup {
        public event EventHandler Finished;

        public TimeSpan VideoStartPosition { get; set; }

        public TimeSpan VideoPosition {
            get {
                return VideoElement.Position;
            }
            set {
                VideoElement.Position = value;
            }
        }

        public TimeSpan VideoDuration {
            get {
                 // Before the media reports a natural duration, for example while it is still
                 // opening, this returns zero.
                 return VideoElement.NaturalDuration.HasTimeSpan ? VideoElement.NaturalDuration.TimeSpan : TimeSpan.FromMilliseconds(0);
            }
        }

        /// <summary>
        /// Set by MediaEnded and cleared by a new source or a replay; owners read it to decide what
        /// position to save.
        /// </summary>
        private bool hasFinishedPlaying;

        public bool HasFinishedPlaying {
            get {
                return hasFinishedPlaying;
            }
        }

        public Uri VideoSource {
            get {
                return VideoElement.Source;
            }
            set {
                VideoElement.Source = value;
                // AutoPlay is off, so the new source waits for MediaOpened to start it from
                // VideoStartPosition.
                hasFinishedPlaying = false;
                VideoElement.Stop();
            }
        }

        public bool CenterByHeight { get; set; }

        public VideoPreviewControl() {
            InitializeComponent();

            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            CenterByHeight = false;
            VideoElement.Stretch = Stretch.Uniform;
            // The one-pixel negative side margins let the uniformly stretched video spill slightly
            // past the control's edges.
            VideoElement.Margin = new Thickness(-1, 0, -1, 0);
            VideoElement.AutoPlay = false;
            VideoElement.MediaOpened += MediaOpened;
            VideoElement.MediaEnded += MediaEnded;
        }
        
        private void CloseButtonPressed(Object sender, Object args) {
            if (Finished != null) {
                Finished(this, null);
            }
        }

        private void ReplayButtonPressed(Object sender, Object args) {
            VideoElement.Source = VideoElement.Source;
            VideoElement.Play();
            // The seek to zero comes after Play, which is the same order MediaOpened uses for its
            // start position.
            VideoElement.Position = new TimeSpan(0);
            hasFinishedPlaying = false;
            ReplayGrid.Visibility = Visibility.Collapsed;
        }

        private void MediaEnded(Object sender, Object e) {
            ReplayGrid.Visibility = Visibility.Visible;
            hasFinishedPlaying = true;
        }

        private void MediaOpened(Object sender, Object e) {
            if (CenterByHeight) {
                float width = CommonUtils.ScreenWidth;
                // Example: a 1920x1080 video gives a relation of about 1.778, so a screen height
                // of 800 gives a videoWidth of 1422 after truncation.
                float relation = (float)VideoElement.NaturalVideoWidth / VideoElement.NaturalVideoHeight;
                int height = CommonUtils.ScreenHeight;
                int videoWidth = (int)(relation * height);

                Panel parent = Parent as Panel;
                width = (float)parent.Width;
                // The parent panel's width replaces the screen width here; with a parent 1000 wide
                // the left margin is (1000 - 1422) * 0.5 = -211, splitting the overflow evenly on
                // both sides.
                VideoElement.Margin = new Thickness((width - videoWidth) * 0.5, 0, 0, 0);
                VideoElement.Width = videoWidth;
                VideoElement.Height = height;

            }

            VideoElement.Play();
            // VideoStartPosition defaults to zero, so without a value from the owner the video
            // starts at the beginning.
            VideoElement.Position = VideoStartPosition;
        }

        public async Task<bool> ShowAsync() {
            // Fade in.
            AnimationHelper.CreateOpacityAnimation(this, 0f, 1f, 300, EasingFunction.SineEaseInOut, true);
            // The delay matches the 300 ms animation, so the task completes when the fade does.
            await Task.Delay(300);
            return true;
        }

        public async Task<bool> HideAsync() {
            // Fade out.
            AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }

        public void HideReplay() {
            ReplayGrid.Visibility = Visibility.Collapsed;
        }

    }
}
