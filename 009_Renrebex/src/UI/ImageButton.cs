/*
 * Draws a button from two template Image parts, a default image and a pressed image, and switches
 * between them through the "Normal" and "Pressed" visual states. A press on the template's
 * RootGrid adds release handlers and raises PressedDown. A release then raises Pressed, while
 * exit, cancel or capture loss only return the button to Normal. Bitmaps load once the template is
 * applied and again whenever UsePressedState is set: the default image is read from the Source
 * uri, and the pressed image is a cached copy tinted with TintColor. Hidden and Visibility share
 * state, so hiding overrides the requested visibility.
 */
namespace Renrebex.UI
{
    using System;
    using System.IO;
    using System.Threading;
    using Renrebex.Utils;
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Imaging;

    /// <summary>
    /// An <see cref="ImageButton"/> control cosists of two images - one for the default-state and one for the pressed state. Optionally tinting 
    /// can be set in which case it is used instead of the pressed-state image. The usage of the pressed-state image can be toggled as well.
    /// This control uses two image controls from its template, from which the correct image is chosen for display, according to the above parameters.
    /// </summary>
    public partial class ImageButton : ContentControl
    {
        /// <summary>
        /// Defaults to true; when false the pressed image is cleared and the Pressed visual state
        /// is skipped.
        /// </summary>
        public static readonly DependencyProperty UsePressedStateProperty = DependencyProperty.Register("UsePressedState", typeof(bool), typeof(ImageButton), new PropertyMetadata(true));

        /// <summary>
        /// Its change callback only raises SourceChanged; images are reloaded by OnApplyTemplate
        /// and the UsePressedState setter.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(ImageButton),
             new PropertyMetadata(null, new PropertyChangedCallback(OnSourceChanged)));

        /// <summary>
        /// Default is black at alpha 100 of 255, passed with the uri to the tinted-bitmap cache.
        /// </summary>
        public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register("TintColor", typeof(global::Windows.UI.Color),
                                                                           typeof(ImageButton), new PropertyMetadata(Color.FromArgb(100, 0, 0, 0)));

        /// <summary>
        /// Set before the load starts, so a repeated request for the same uri returns early;
        /// cleared when loading yields nothing.
        /// </summary>
        protected Uri currentImageUri;

        /// <summary>
        /// Set only after the tinted bitmap has been assigned to the pressed element.
        /// </summary>
        protected Uri currentTintImageUri;

        /// <summary>
        /// Each semaphore lets one load at a time run for its own image element, so overlapping
        /// async loads finish one after another.
        /// </summary>
        private SemaphoreSlim backgroundLoadSemaphore = new SemaphoreSlim(1);

        private SemaphoreSlim pressedLoadSemaphore = new SemaphoreSlim(1);

        /// <summary>
        /// True while Hidden forces the control to be collapsed.
        /// </summary>
        private bool _hidden;

        /// <summary>
        /// Holds the last value given to the Visibility setter; its default, Visibility.Visible,
        /// applies if Hidden is cleared before Visibility was ever set.
        /// </summary>
        private Visibility _visibility;

        /// <summary>
        /// Event occurs when <see cref="ImageButton.Source"/> changes
        /// </summary>
        public event EventHandler<DependencyPropertyChangedEventArgs> SourceChanged;

        /// <summary>
        /// Event occurs when ImageButton got pressed
        /// </summary>
        public event EventHandler<PressedEventArgs> Pressed;

        /// <summary>
        /// Event occurs when ImageButton is down
        /// </summary>
        public event EventHandler<PressedEventArgs> PressedDown;

        /// <summary>
        /// Gets image element in default state.
        /// </summary>
        protected Image defaultElement
        {
            get
            {
                // Null until the template is applied, which the bitmap loaders check before doing
                // any work.
                return (Image)GetTemplateChild("backgroundImage");
            }
        }

        /// <summary>
        /// Gets image element in pressed state.
        /// </summary>
        protected Image pressedElement
        {
            get
            {
                return (Image)GetTemplateChild("pressedImage");
            }
        }

        /// <summary>
        /// Gets or sets the URI of the image to load.
        /// </summary>
        /// <remarks>
        /// The expression "ms-appx:///" identifies the application's install directory. For example,
        /// to use an image "foo.jpg" that is stored in an \Images subdirectory of your Visual Studio
        /// project, you can use the following expression: "ms-appx:///Images/foo.jpg".
        /// </remarks>
        public Uri Source
        {
            get { return GetValue(SourceProperty) as Uri; }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value whether to use a pressed-state image or simply tint the default-state image.
        /// </summary>
        public bool UsePressedState
        {
            get { return (bool)GetValue(UsePressedStateProperty); }
            set
            {
                SetValue(UsePressedStateProperty, value);
                // Reloads with the current uri so the pressed image follows the new flag; the
                // default image is skipped because its uri is unchanged.
                UpdateBitmaps(this.currentImageUri);
            }
        }

        /// <summary>
        /// Gets or sets the tinting color for the pressed state.
        /// </summary>
        public global::Windows.UI.Color TintColor
        {
            get
            {
                return (global::Windows.UI.Color)GetValue(TintColorProperty);
            }

            set { SetValue(TintColorProperty, value); }
        }

        public bool Hidden
        {
            get
            {
                return _hidden;
            }

            set
            {
                _hidden = value;

                // Example: Visibility set to Visible, then Hidden set to true collapses the
                // control; setting Hidden back to false restores Visible.
                if (_hidden)
                {
                    base.Visibility = Visibility.Collapsed;
                }
                else
                {
                    base.Visibility = _visibility;
                }

                // Becoming visible resets the button to Normal and drops any release handlers left
                // from an unfinished press.
                if (base.Visibility == Visibility.Visible)
                {
                    UnTintImage(null, null);
                }
            }
        }

        /// <summary>
        /// Hides the base property, so only sets made through an ImageButton-typed reference keep
        /// _visibility in step; a set through a base-typed reference goes straight to the base
        /// property.
        /// </summary>
        public new Visibility Visibility
        {
            get
            {
                return base.Visibility;
            }

            set
            {
                _visibility = value;

                if (_hidden)
                {
                    base.Visibility = Visibility.Collapsed;
                }
                else
                {
                    base.Visibility = _visibility;
                }

                if (base.Visibility == Visibility.Visible)
                {
                    UnTintImage(null, null);
                }
            }
        }

        /// <summary>
        /// Resets the state to 'Normal'.
        /// </summary>
        public void ResetState()
        {
            // Also removes any release handlers left over from a press that never finished.
            UnTintImage(null, null);
        }

        /// <summary>
        /// Added on press and removed by whichever release-type event fires first, so a release
        /// without a preceding press raises nothing.
        /// </summary>
        private void RegisterOnReleaseHandlers()
        {
            this.PointerReleased += UnTintAndPress;
            this.PointerExited += UnTintImage;
            this.PointerCanceled += UnTintImage;
            this.PointerCaptureLost += UnTintImage;
        }

        private void UnregisterOnReleaseHandlers()
        {
            this.PointerReleased -= UnTintAndPress;
            this.PointerExited -= UnTintImage;
            this.PointerCanceled -= UnTintImage;
            this.PointerCaptureLost -= UnTintImage;
        }

        private void TintImage(object sender, PointerRoutedEventArgs e)
        {
            // Only presses whose original source is the template's RootGrid start a press; presses
            // originating in other elements are ignored.
            if (GetTemplateChild("RootGrid") == e.OriginalSource)
            {
                RegisterOnReleaseHandlers();

                if (this.UsePressedState)
                {
                    VisualStateManager.GoToState(this, "Pressed", true);
                }

                // PressedDown is raised even when UsePressedState is false, so listeners react
                // regardless of the visual state.
                if (this.PressedDown != null) { this.PressedDown(this, new PressedEventArgs(e)); }
            }
        }

        private void UnTintAndPress(object sender, PointerRoutedEventArgs e)
        {
            // Unregisters before raising Pressed so the release counts once; UnTintImage removes
            // the handlers again, which is harmless because removing an absent handler does
            // nothing.
            UnregisterOnReleaseHandlers();
            UnTintImage(null, null);
            if (this.Pressed != null) { this.Pressed(this, new PressedEventArgs(e)); }
        }

        private void UnTintImage(object sender, object e)
        {
            UnregisterOnReleaseHandlers();
            VisualStateManager.GoToState(this, "Normal", true);
        }

        private void TriggerSourceChanged(DependencyPropertyChangedEventArgs newValue) { if (this.SourceChanged != null) { this.SourceChanged(this, newValue); } }

        private void UpdateBitmaps(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateBitmaps(e.NewValue as Uri);
        }

        private async void UpdateBitmaps(Uri uri)
        {
            // Neither load is awaited; both run independently and are serialized only by their own
            // semaphore.
            UpdateDefaultBitmap(uri);
            // Passing null when the pressed state is off clears the pressed image and its uri.
            UpdateTintBitmap(this.UsePressedState ? uri : null);
        }

        private async void UpdateDefaultBitmap(Uri uri)
        {
            // Returns when the template is not applied yet or the uri is already current; Uri's ==
            // compares values, so equal uris from different instances also match.
            if (this.defaultElement == null || uri == this.currentImageUri)
            {
                return;
            }

            Stream bitmapImageStream = null;
            this.currentImageUri = uri;

            await this.backgroundLoadSemaphore.WaitAsync();
            try
            {
                if (uri != null)
                {
                    // The opened stream is read into a BitmapImage and disposed in the finally
                    // block.
                    bitmapImageStream = FileUtils.OpenFileStream(this.currentImageUri);
                }

                if (bitmapImageStream != null)
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    await bitmapImage.SetSourceAsync(bitmapImageStream.AsRandomAccessStream());
                    this.defaultElement.Source = bitmapImage;
                }
                else
                {
                    // A null stream, from a null uri or a file that could not be opened, clears
                    // both images and forgets the uri so a later request for it reloads.
                    this.defaultElement.Source = null;
                    this.pressedElement.Source = null;
                    this.currentImageUri = null;
                }
            }
            catch
            {
                // On failure the framework is left to load the uri itself through a BitmapImage
                // constructed from it.
                if (uri != null)
                {
                    this.defaultElement.Source = new BitmapImage(uri);
                }
                else
                {
                    this.defaultElement.Source = null;
                    this.currentImageUri = null;
                }
            }
            finally
            {
                this.backgroundLoadSemaphore.Release();

                if (bitmapImageStream != null)
                {
                    bitmapImageStream.Dispose();
                }
            }
        }

        private async void UpdateTintBitmap(Uri uri)
        {
            // Only the uri is compared, so while the uri stays the same, the tint color read when
            // it was loaded remains in use.
            if (this.currentTintImageUri == uri || this.pressedElement == null)
            {
                return;
            }

            await this.pressedLoadSemaphore.WaitAsync();
            try
            {
                // In design mode nothing is loaded and the current pressed image and uri stay as
                // they were.
                if (!CommonUtils.IsInDesignMode)
                {
                    if (uri != null)
                    {
                        WriteableBitmap writeableTintBitmap = ImageUtils.GetCachedWriteableBitmap(uri, this.TintColor);
                        this.pressedElement.Source = writeableTintBitmap;
                        this.currentTintImageUri = uri;
                    }
                    else
                    {
                        this.pressedElement.Source = null;
                        this.currentTintImageUri = null;
                    }
                }
            }
            catch
            {
                // A failed tint leaves no pressed image and clears the uri, so the next call with
                // that uri tries again.
                this.pressedElement.Source = null;
                this.currentTintImageUri = null;
            }
            finally
            {
                this.pressedLoadSemaphore.Release();
            }
        }

        protected static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImageButton imageButton = d as ImageButton;
            if (imageButton != null)
            {
                // Forwards the change to SourceChanged subscribers with the original event args.
                imageButton.TriggerSourceChanged(e);
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts exist only from here on, so earlier load attempts returned early;
            // this load picks up any Source set before templating.
            Uri uri = (Uri)GetValue(SourceProperty);

            UpdateBitmaps(uri);
        }
    }
}
