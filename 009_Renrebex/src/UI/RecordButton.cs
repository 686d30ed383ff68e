/*
 * Turns an image button into a record toggle: a press starts or stops the shared Recorder, and
 * while recording a TimerTask ticks to blink between two record images and, near the end of the
 * allowed length, shows a countdown. The timer callback and the stop paths queue their UI changes
 * to the main thread and make them under UpdateButtonStateLock, which guards the state counter and
 * the images' visibility. When the remaining time runs out, or the user presses again, recording
 * stops. If anything was recorded, a SharingList popup is shown and awaited, and AppManager is
 * then told it closed. Images set before the template is applied are loaded again in
 * OnApplyTemplate.
 */
namespace Renrebex.UI
{
    using System;
    using Renrebex.TalkingFriends.Tasks;
    using Renrebex.Utils;
    using Renrebex.Core;
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Imaging;
    using Windows.UI.Xaml.Shapes;
    using Renrebex.XAML;

    public class RecordButton : ImageButton
    {
        /// <summary>
        /// State 0 shows the default image. The blink cycles only through 1 and 2, because reaching
        /// 3 wraps back to 1.
        /// </summary>
        private const int StateCount = 3;
        public static Windows.UI.Xaml.DependencyProperty TimerVerticalOffsetProperty = DependencyProperty.Register("TimerVerticalOffset", typeof(double), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty SourceRecordState1Property = DependencyProperty.Register("SourceRecordState1", typeof(System.Uri), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty SourceRecordState2Property = DependencyProperty.Register("SourceRecordState2", typeof(System.Uri), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty TimerBackgroundVisibilityProperty = DependencyProperty.Register("TimerBackgroundVisibility", typeof(double), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty TimerWidthProperty = DependencyProperty.Register("TimerWidth", typeof(double), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty TimerHeightProperty = DependencyProperty.Register("TimerHeight", typeof(double), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty TimerBorderRadiusProperty = DependencyProperty.Register("TimerBorderRadius", typeof(double), typeof(RecordButton), null);
        public static Windows.UI.Xaml.DependencyProperty TimerFontSizeProperty = DependencyProperty.Register("TimerFontSize", typeof(double), typeof(RecordButton), null);
        /// <summary>
        /// Each constructor overwrites this, so it refers to the most recently created button.
        /// </summary>
        public static RecordButton Instance;
        private object UpdateButtonStateLock = new object();
        /// <summary>
        /// The image currently shown: 0 is the default image, and 1 and 2 are the two blink images.
        /// StartTimerUpdates sets it, and the timer callback advances it under the lock.
        /// </summary>
        private int state = 0;
        private TimerTask timer;
        private bool inToggle;

        /// <summary>
        /// Looked up by name on every access, so these are null until the template is applied.
        /// SetButtonState does nothing unless both parts are present.
        /// </summary>
        protected Image state1Element { get { return (Image)GetTemplateChild("recorderState1"); } }
        protected Image state2Element { get { return (Image)GetTemplateChild("recorderState2"); } }
        private TextBlock timerTextElement { get { return GetTemplateChild("timerTextElement") as TextBlock; } }
        private FrameworkElement timerRootElement { get { return GetTemplateChild("timerRootElement") as FrameworkElement; } }

        public RecordButton()
        {
            this.DefaultStyleKey = typeof(RecordButton);

            // The one record button; AppManager stops recording through it.
            Instance = this;
            this.Pressed += ToggleRecording;
        }

        /// <summary>
        /// The countdown threshold compared with the remaining time in OnTimerUpdate. That time is
        /// divided by 1000 for display, so it is in milliseconds.
        /// </summary>
        public int TimerDuration { get; set; }

        /// <summary>
        /// When true, presses are ignored, and recording starts or stops only through the public
        /// methods.
        /// </summary>
        public bool PreventDefaults { get; set; }

        public double TimerVerticalOffset
        {
            get
            {
                return (double)GetValue(TimerVerticalOffsetProperty);
            }
            set
            {
                SetValue(TimerVerticalOffsetProperty, value);
            }
        }

        /// <summary>
        /// The registered type is double, and this wrapper casts to double and stores a double,
        /// so the two types match.
        /// </summary>
        public double TimerBackgroundVisibility
        {
            get
            {
                return (double)GetValue(TimerBackgroundVisibilityProperty);
            }
            set
            {
                SetValue(TimerBackgroundVisibilityProperty, value);
            }
        }

        public double TimerFontSize
        {
            get
            {
                return (double)GetValue(TimerFontSizeProperty);
            }
            set
            {
                SetValue(TimerFontSizeProperty, value);
            }
        }

        public double TimerWidth
        {
            get
            {
                return (double)GetValue(TimerWidthProperty);
            }
            set
            {
                SetValue(TimerWidthProperty, value);
            }
        }

        public double TimerHeight
        {
            get
            {
                return (double)GetValue(TimerHeightProperty);
            }
            set
            {
                SetValue(TimerHeightProperty, value);
            }
        }

        public double TimerBorderRadius
        {
            get
            {
                return (double)GetValue(TimerBorderRadiusProperty);
            }
            set
            {
                SetValue(TimerBorderRadiusProperty, value);
            }
        }

        public System.Uri SourceRecordState1
        {
            get
            {
                return GetValue(SourceRecordState1Property) as System.Uri;
            }
            set
            {
                SetValue(SourceRecordState1Property, value);
                LoadImage(state1Element, value);
            }
        }

        public System.Uri SourceRecordState2
        {
            get
            {
                return GetValue(SourceRecordState2Property) as System.Uri;
            }
            set
            {
                SetValue(SourceRecordState2Property, value);
                LoadImage(state2Element, value);
            }
        }

        /// <summary>
        /// Async void, so callers do not wait and the image appears when the load finishes. A
        /// missing part is skipped because OnApplyTemplate reassigns the URIs. Any load failure
        /// leaves the image empty instead of throwing out of a setter.
        /// </summary>
        private async void LoadImage(Image element, Uri uri)
        {
            if (element == null)
            {
                return;
            }

            try
            {
                if (uri != null)
                {
                    Image i = element;
                    i.Source = await ImageUtils.GetBitmapImageAsync(uri);
                }
                else
                {
                    element.Source = null;
                }
            }
            catch
            {
                element.Source = null;
            }
        }

        /// <summary>
        /// Called on each timer tick, which need not come on the UI thread, so all the work is
        /// queued to the main thread.
        /// </summary>
        private void OnTimerUpdate(TimerTask t)
        {
            CommonUtils.RunOnMainThreadAsync(() =>
            {
                lock (UpdateButtonStateLock)
                {
                    if (defaultElement != null)
                    {
                        // Advances the blink from 1 to 2, then from 2 to 3, which wraps to 1, so
                        // each image stays up for one tick.
                        state++;
                        if (state >= StateCount)
                        {
                            state = 1;
                        }
                        SetButtonState(state);
                    }
                    // With a configured length of 30000 and 26500 recorded, timeLeft is 3500. If
                    // TimerDuration is 5000, the countdown appears and reads 3.
                    int timeLeft = AppConfiguration.VideoDuration - Recorder.Instance.VideoDuration;

                    // The timer check skips ticks that were queued before StopTimerUpdates cleared
                    // the timer. The automatic stop sits inside this block, so it needs timeLeft
                    // below both TimerDuration and zero.
                    if (timer != null && timeLeft < TimerDuration)
                    {
                        var timerText = timerTextElement;
                        var timerRoot = timerRootElement;

                        if (timerRoot != null && timerRoot.Visibility != Visibility.Visible)
                        {
                            timerRoot.Visibility = Visibility.Visible;
                        }
                        if (timerText != null)
                        {
                            // The cast truncates toward zero, so 3500 shows 3, and -200 shows 0 on
                            // the tick that ends recording.
                            timerTextElement.Text = ((int)(timeLeft / 1000.0)).ToString();
                        }

                        if (timeLeft < 0)
                        {
                            if (timerRoot != null)
                            {
                                timerRoot.Visibility = Visibility.Collapsed;
                            }

                            StopTimerUpdates();
                            StopRecordingAndShowShareList();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Shows exactly one of the three images; any value other than 1 or 2 means the default
        /// image. Does nothing until all three template parts exist.
        /// </summary>
        private void SetButtonState(int state)
        {
            if (defaultElement == null || state1Element == null || state2Element == null)
            {
                return;
            }

            switch (state)
            {
                case 1:
                    defaultElement.Visibility = Visibility.Collapsed;
                    state1Element.Visibility = Visibility.Visible;
                    state2Element.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    defaultElement.Visibility = Visibility.Collapsed;
                    state1Element.Visibility = Visibility.Collapsed;
                    state2Element.Visibility = Visibility.Visible;
                    break;
                default:
                    defaultElement.Visibility = Visibility.Visible;
                    state1Element.Visibility = Visibility.Collapsed;
                    state2Element.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Async void with no await of its own, so inToggle is cleared as soon as the start or stop
        /// call returns.
        /// </summary>
        private async void ToggleRecording(object sender, object e)
        {
            if (PreventDefaults)
            {
                return;
            }

            // Ignores a second press that arrives while a toggle is still running.
            if (inToggle)
            {
                return;
            }
            else
            {
                inToggle = true;
            }

            Recorder recoder = Recorder.Instance;

            // The recorder's state decides the direction, so the button follows the recorder even
            // when it was started or stopped elsewhere.
            if (recoder.Recording)
            {
                // This returns at its first await, so the popup can still be open after inToggle
                // is reset.
                StopRecordingAndShowShareList();
            }
            else
            {
                StartRecording();
            }

            inToggle = false;
        }

        private async void StopRecordingAndShowShareList()
        {
            StopRecording();

            // A zero duration means nothing was recorded. No popup is shown, and AppManager is not
            // notified.
            if (Recorder.Instance.VideoDuration == 0)
            {
                //nothing to share
                return;
            }

            // The game screen is left for as long as the popup is open. Because the await holds
            // the rest of this method until the popup closes, the screen is entered again only
            // after that.
            AppManager.LeaveGameScreen("RecorderSharingList");

            SharingList popup = new SharingList();
            await popup.ShowAsPopupAsync(0, true);

            AppManager.EnterGameScreen("RecorderSharingList");

            AppManager.RecorderSharingListClosed(this);
        }

        private void StartTimerUpdates()
        {
            // A running timer is kept, so repeated starts neither double the ticks nor reset the
            // blink.
            if (timer != null)
            {
                return;
            }

            // The first tick advances this to 2, so the second blink image shows first.
            state = 1;
            timer = new TimerTask();
            timer.DelayMs = 500;
            timer.OnRun += OnTimerUpdate;
            timer.Start();
        }

        private void StopTimerUpdates()
        {
            if (timer != null)
            {
                // Unsubscribing and nulling the field lets a later StartTimerUpdates build a fresh
                // timer. Ticks already queued see the null timer and skip the countdown.
                timer.OnRun -= OnTimerUpdate;
                timer.Stop();
                timer = null;
            }
        }

        public void StartRecording()
        {
            // Acts only when the recorder is idle, so a second call does not restart it.
            if (!Recorder.Instance.Recording)
            {
                StartBlinking();
                Recorder.Instance.Start();
            }
        }

        public void StopRecording()
        {
            // The visual reset is queued to the main thread, while the recorder is stopped right
            // away on the calling thread.
            if (Recorder.Instance.Recording)
            {
                CommonUtils.RunOnMainThreadAsync(() =>
                {
                    lock (UpdateButtonStateLock)
                    {
                        SetButtonState(0); //(for safty)
                        timerRootElement.Visibility = Visibility.Collapsed;
                    }
                });

                Recorder.Instance.Stop();
            }

            // Runs even when not recording, so the timer and images are reset in every case.
            StopBlinking();
        }

        public void StartBlinking()
        {
            StartTimerUpdates();
        }

        public void StopBlinking()
        {
            StopTimerUpdates();
            // The countdown overlay is hidden outside the lock, and the images are reset inside
            // it, all on the main thread.
            CommonUtils.RunOnMainThreadAsync(() =>
            {
                if (timerRootElement != null)
                {
                    timerRootElement.Visibility = Visibility.Collapsed;
                }
                lock (UpdateButtonStateLock)
                {
                    SetButtonState(0);
                }
            });
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // timerRootElement is used without a null check, so the template must contain it. The
            // raw values read below are assigned back so that the setters load each image into
            // parts that now exist.
            timerRootElement.Visibility = Visibility.Collapsed;
            System.Uri source = (Uri)GetValue(SourceProperty);
            System.Uri sourceRecordState1 = (Uri)GetValue(SourceRecordState1Property);
            System.Uri sourceRecordState2 = (Uri)GetValue(SourceRecordState2Property);
            Source = source;
            SourceRecordState1 = sourceRecordState1;
            SourceRecordState2 = sourceRecordState2;
        }
    }
}
