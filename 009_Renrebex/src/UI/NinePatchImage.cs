/*
 * Shows an image from a Uri as a nine-grid in the template's backgroundImage, using the bitmap,
 * stretch insets and padding that ImageUtils.GetNinePatchBitmap returns for the Uri and TintColor.
 * Update9Patch builds the image and is called when Source or TintColor changes, when the control
 * is resized and when the template is applied. It skips a rebuild when the last built Uri and
 * integer size still match. If building throws, it shows the plain image with no nine-grid and no
 * padding. Update9Patch raises PaddingChanged after each build, fallback or clear, so listeners
 * can read NinePatchPadding again.
 */
using Renrebex.Utils;
using System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.UI
{
    public class NinePatchImage : Control
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(NinePatchImage), null);

        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(NinePatchImage), null);

        public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register("TintColor", typeof(Color), typeof(NinePatchImage), null);

        public NinePatchImage()
        {
            this.DefaultStyleKey = typeof(NinePatchImage);

            // The nine-patch is rebuilt for each new size.
            this.SizeChanged += OnSizeChanged;
        }

        private Image imageElement
        {
            get
            {
                return GetTemplateChild("backgroundImage") as Image;
            }
        }

        public Uri Source
        {
            get
            {
                return GetValue(SourceProperty) as Uri;
            }
            set
            {
                // do not update NinePatch if input URL is same as current one
                if (value == currentNinePatchUri && value == inputPatchUrl)
                {
                    return;
                }

                SetValue(SourceProperty, value);

                // Update9Patch reads this field, not the dependency property.
                inputPatchUrl = value;

                Update9Patch();
            }
        }

        public Stretch Stretch
        {
            get
            {
                return (Stretch)GetValue(StretchProperty);
            }
            set
            {
                SetValue(StretchProperty, value);
            }
        }

        public Color TintColor
        {
            get
            {
                return (Color)GetValue(TintColorProperty);
            }
            set
            {
                SetValue(TintColorProperty, value);
                // Forces a rebuild even when the Uri and size are unchanged, because the cache
                // check does not look at the tint.
                currentNinePatchWidth = -1;
                Update9Patch();
            }
        }

        /// <summary>
        /// The size and Uri of the last successful build, used to skip rebuilding. -1 and null mean
        /// nothing valid is cached.
        /// </summary>
        private int currentNinePatchWidth;
        private int currentNinePatchHeight;

        private Uri currentNinePatchUri;

        private Uri inputPatchUrl;

        private Thickness ninePatchPadding;

        public Thickness NinePatchPadding
        {
            get
            {
                return ninePatchPadding;
            }
        }

        /// <summary>
        /// Backing delegate behind the PaddingChanged accessors, which Update9Patch invokes
        /// directly.
        /// </summary>
        private EventHandler paddingChanged;

        public event EventHandler PaddingChanged
        {
            add
            {
                paddingChanged += value;
            }
            remove
            {
                paddingChanged -= value;
            }
        }

        private void OnSizeChanged(object sender, object args)
        {
            Update9Patch();
        }


        private void Update9Patch()
        {
            // A zero size, for example before the first layout, goes to the clear branch below,
            // and the build runs again from SizeChanged.
            if (inputPatchUrl != null && ActualWidth > 0 && ActualHeight > 0 &&
                imageElement != null)
            {

                // Do not update ninePatch if
                // It's current size and given url is same as with input width and height
                if (currentNinePatchWidth == (int)ActualWidth
                    && currentNinePatchHeight == (int)ActualHeight
                    && inputPatchUrl == currentNinePatchUri)
                {
                    // Sizes are compared after truncation to int, so a change from 100.2 to 100.8
                    // wide keeps the cached image.
                    return;
                }
                try
                {
                    var currentPatch = ImageUtils.GetNinePatchBitmap(this.inputPatchUrl, TintColor);
                    imageElement.Source = currentPatch.Bitmap;
                    currentNinePatchUri = inputPatchUrl;
                    currentNinePatchWidth = (int)this.ActualWidth;
                    currentNinePatchHeight = (int)ActualHeight;
                    ninePatchPadding = currentPatch.Padding;
                    var stretching = currentPatch.Stretching;
                    // When the insets do not fit, all of them are zeroed so the whole image is
                    // scaled as one piece. For example, left 30 and right 30 in a control 50 wide
                    // give 60 > 50.
                    if (stretching.Left + stretching.Right > ActualWidth || stretching.Top + stretching.Bottom > ActualHeight)
                    {
                        stretching.Left = 0;
                        stretching.Right = 0;
                        stretching.Bottom = 0;
                        stretching.Top = 0;
                    }
                    imageElement.NineGrid = stretching;
                }
                catch
                {
                    // Any exception from the build falls back to the plain image and resets the
                    // cache, so the next size change tries to build again.
                    imageElement.Source = new BitmapImage(inputPatchUrl);
                    currentNinePatchUri = null;
                    currentNinePatchWidth = -1;
                    currentNinePatchHeight = -1;
                    ninePatchPadding = new Thickness();
                }
                // Raised after success and after the fallback alike, so NinePatchButton can copy
                // the new padding.
                if (this.paddingChanged != null)
                {
                    paddingChanged(this, EventArgs.Empty);
                }
            }
            else if (imageElement != null)
            {
                // With no Uri or no size, the image and padding are cleared, and listeners are
                // told as well.
                imageElement.Source = null;
                currentNinePatchUri = null;
                currentNinePatchWidth = -1;
                currentNinePatchHeight = -1;
                ninePatchPadding = new Thickness();
                if (this.paddingChanged != null)
                {
                    paddingChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Runs the setter so inputPatchUrl follows a value that XAML stored directly, then
            // builds explicitly in case the setter returned early.
            Source = GetValue(SourceProperty) as Uri;
            Update9Patch();
        }
    }
}
