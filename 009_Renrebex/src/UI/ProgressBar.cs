/*
 * Draws a templated progress bar from up to three images: a background, a fill image clipped to
 * show the current progress, and an optional marker moved to the edge of the fill. Image URIs live
 * in dependency properties, and the setters copy them into the template's Image parts, which exist
 * only once the template is applied, so OnApplyTemplate runs the setters again. Changes to
 * progress, orientation, fill or marker source, or control size all end in RenderProgressBar,
 * which rebuilds the clip rectangle and the marker position from ActualWidth and ActualHeight.
 */
namespace Renrebex.UI
{
    using Windows.UI;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Imaging;

    /// <summary>
    /// Progress runs from 0 to 1. Horizontal fill grows from the left edge. Vertical fill grows
    /// upward between two fractions of the height measured from the top: ProgressSourceEnd is its
    /// bottom, and ProgressSourceStart is the top it reaches at full progress.
    /// </summary>
    public class ProgressBar : Control
    {
        public static readonly DependencyProperty BackgroundSourceProperty = DependencyProperty.Register("BackgroundSource", typeof(System.Uri), typeof(ProgressBar), null);
        public static readonly DependencyProperty ProgressSourceProperty = DependencyProperty.Register("ProgressSource", typeof(System.Uri), typeof(ProgressBar), null);
        public static readonly DependencyProperty MarkerSourceProperty = DependencyProperty.Register("MarkerSource", typeof(System.Uri), typeof(ProgressBar), null);
        public static readonly DependencyProperty VerticalProperty = DependencyProperty.Register("Vertical", typeof(bool), typeof(ProgressBar), new PropertyMetadata(false));
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(ProgressBar), null);
        public static readonly DependencyProperty MarkerColorProperty = DependencyProperty.Register("MarkerColor", typeof(Color), typeof(ProgressBar), new PropertyMetadata(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00)));
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(ProgressBar), null);
        /// <summary>
        /// Read only by the vertical branch of RenderProgressBar; the horizontal branch ignores
        /// both bounds.
        /// </summary>
        public static readonly DependencyProperty ProgressSourceStartProperty = DependencyProperty.Register("ProgressSourceStart", typeof(float), typeof(ProgressBar), null);
        public static readonly DependencyProperty ProgressSourceEndProperty = DependencyProperty.Register("ProgressSourceEnd", typeof(float), typeof(ProgressBar), new PropertyMetadata(1f));
        /// <summary>
        /// Together with MarkerEndVisibility this gives the progress range, inclusive at both ends,
        /// in which the marker is shown.
        /// </summary>
        public static readonly DependencyProperty MarkerStartVisibilityProperty = DependencyProperty.Register("MarkerStartVisibility", typeof(float), typeof(ProgressBar), null);
        public static readonly DependencyProperty MarkerEndVisibilityProperty = DependencyProperty.Register("MarkerEndVisibility", typeof(float), typeof(ProgressBar), new PropertyMetadata(1f));

        public ProgressBar()
        {
            this.DefaultStyleKey = typeof(ProgressBar);

            // The clip follows the control's size.
            this.SizeChanged += RenderProgressBar;
        }

        /// <summary>
        /// Each access looks the part up again with GetTemplateChild, so these are null until the
        /// template is applied or when the template lacks the part. The cast throws if a part with
        /// that name is not an Image.
        /// </summary>
        private Image BackgroundElement { get { return (Image)GetTemplateChild("BackgroundElement"); } }
        private Image ProgressElement { get { return (Image)GetTemplateChild("ProgressElement"); } }
        private Image MarkerElement { get { return (Image)GetTemplateChild("MarkerElement"); } }

        public double Progress
        {
            get
            {
                return (double)GetValue(ProgressProperty);
            }
            set
            {
                // Out-of-range input is clamped rather than rejected: 1.3 is stored as 1 and -0.2
                // as 0, so the clip never grows past the control's size.
                double v = value < 0 ? 0 : (value > 1 ? 1 : value);
                SetValue(ProgressProperty, v);
                RenderProgressBar();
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

        /// <summary>
        /// Sets/returns the orientation of the progress bar.
        /// </summary>
        /// <remarks>
        /// When set to <code>true</code> the progress bar's orientation is vertical (bottom to
        /// top), when set to <code>false</code> the orientation is horizontal (left to right).
        /// </remarks>
        public bool Vertical
        {
            get
            {
                return (bool)GetValue(VerticalProperty);
            }
            set
            {
                // An unchanged value returns early and skips a redundant render.
                if (value == Vertical)
                {
                    return;
                }

                SetValue(VerticalProperty, value);
                RenderProgressBar();
            }
        }

        public System.Uri BackgroundSource
        {
            get
            {
                return GetValue(BackgroundSourceProperty) as System.Uri;
            }
            set
            {
                SetValue(BackgroundSourceProperty, value);

                // Before the template is applied the part is missing, so only the dependency
                // property keeps the URI until OnApplyTemplate assigns it again. Unlike the fill
                // and marker setters, this one does not re-render, because RenderProgressBar never
                // touches the background.
                if (BackgroundElement != null && value != null)
                {
                    if (value != null)
                    {
                        BackgroundElement.Source = new BitmapImage(value);
                    }
                    else
                    {
                        BackgroundElement.Source = null;
                    }
                }
                else if (value == null && BackgroundElement != null)
                {
                    BackgroundElement.Source = null;
                }
            }
        }

        public System.Uri ProgressSource
        {
            get
            {
                return GetValue(ProgressSourceProperty) as System.Uri;
            }
            set
            {
                SetValue(ProgressSourceProperty, value);

                if (ProgressElement != null && value != null)
                {
                    if (value != null)
                    {
                        ProgressElement.Source = new BitmapImage(value);
                    }
                    else
                    {
                        ProgressElement.Source = null;
                    }
                }
                else if (value == null && ProgressElement != null)
                {
                    ProgressElement.Source = null;
                }

                // The fill clip depends on ProgressSource being set, so every new source is
                // followed by a render, and clearing the source empties the clip.
                RenderProgressBar();
            }
        }

        public System.Uri MarkerSource
        {
            get
            {
                return GetValue(MarkerSourceProperty) as System.Uri;
            }
            set
            {
                SetValue(MarkerSourceProperty, value);

                if (MarkerElement != null && value != null)
                {
                    if (value != null)
                    {
                        MarkerElement.Source = new BitmapImage(value);
                    }
                    else
                    {
                        MarkerElement.Source = null;
                    }
                }
                else if (value == null && MarkerElement != null)
                {
                    MarkerElement.Source = null;
                }

                // When the source is cleared, the render leaves the marker's last visibility and
                // transform as they were, because RenderProgressBar only touches the marker while
                // MarkerSource is set.
                RenderProgressBar();
            }
        }

        public float ProgressSourceStart
        {
            get
            {
                return (float)GetValue(ProgressSourceStartProperty);
            }
            set
            {
                SetValue(ProgressSourceStartProperty, value);
            }
        }

        public float ProgressSourceEnd
        {
            get
            {
                return (float)GetValue(ProgressSourceEndProperty);
            }
            set
            {
                SetValue(ProgressSourceEndProperty, value);
            }
        }

        public float MarkerStartVisibility
        {
            get
            {
                return (float)GetValue(MarkerStartVisibilityProperty);
            }
            set
            {
                SetValue(MarkerStartVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Like MarkerStartVisibility, this wraps its dependency property, so a value set on
        /// MarkerEndVisibilityProperty reaches this property.
        /// </summary>
        public float MarkerEndVisibility
        {
            get
            {
                return (float)GetValue(MarkerEndVisibilityProperty);
            }
            set
            {
                SetValue(MarkerEndVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Matches the SizeChanged handler signature; both arguments are ignored.
        /// </summary>
        private void RenderProgressBar(object sender, object args)
        {
            RenderProgressBar();
        }

        private void RenderProgressBar()
        {
            // With no fill part, no fill source or a zero size there is nothing to measure. The
            // fill gets an empty clip, which hides it, and the marker is left as it was.
            if (ProgressElement == null || ProgressSource == null || ActualWidth <= 0 || ActualHeight <= 0)
            {
                if (ProgressElement != null)
                {
                    ProgressElement.Clip = new RectangleGeometry();
                }

                return;
            }

            // The clip starts as the whole control area at the origin, and each branch below
            // shrinks one dimension.
            Windows.Foundation.Rect clipRect = new Windows.Foundation.Rect();
            clipRect.Width = ActualWidth;
            clipRect.Height = ActualHeight;

            if (Vertical)
            {
                // Vertical fill grows from the bottom. Suppose the height is 200, the start is
                // 0.1, the end is 0.9 and progress is 0.5. Then the offset is 20, the visible
                // height is 200 - 20 - 20 = 160, the clip height is 80 and Y = 180 - 80 = 100.
                double offset = clipRect.Height * ProgressSourceStart;
                double visibleImageHeight = clipRect.Height - offset - clipRect.Height * (1 - ProgressSourceEnd);
                clipRect.Height = visibleImageHeight * Progress;
                clipRect.Y = ActualHeight * ProgressSourceEnd - clipRect.Height;
            }
            else
            {
                // Horizontal fill keeps the full height and grows from the left: with a width of
                // 300 and progress 0.25, the clip is 75 wide.
                clipRect.Width = clipRect.Width * Progress;
            }

            ProgressElement.Clip = new RectangleGeometry() { Rect = clipRect};

            // MarkerElement is used here without a null check, so the template must supply it
            // whenever MarkerSource is set.
            if (MarkerSource != null)
            {
                // Returning here skips the positioning below, so a hidden marker keeps its last
                // transform.
                if (Progress < MarkerStartVisibility || Progress > MarkerEndVisibility)
                {
                    MarkerElement.Visibility = Visibility.Collapsed;
                    return;
                }

                MarkerElement.Visibility = Visibility.Visible;
                TranslateTransform translate = new TranslateTransform();

                if (Vertical)
                {
                    MarkerElement.VerticalAlignment = VerticalAlignment.Bottom;
                    MarkerElement.HorizontalAlignment = HorizontalAlignment.Center;
                    // The marker is stretched across the bar and moved up from the bottom by the
                    // bottom trim plus the filled height, so it sits on top of the fill.
                    MarkerElement.Width = ProgressElement.ActualWidth;
                    translate.X = 0;
                    // In the vertical example above, Y = 100 - 200 = -100, so the bottom-aligned
                    // marker is lifted 100 pixels to the top edge of the fill.
                    translate.Y = (clipRect.Y - ActualHeight);
                }
                else
                {
                    MarkerElement.VerticalAlignment = VerticalAlignment.Center;
                    MarkerElement.HorizontalAlignment = HorizontalAlignment.Left;
                    MarkerElement.Height = ProgressElement.ActualHeight;
                    translate.Y = 0;
                    // Left alignment plus an X shift equal to the clip width puts the marker's
                    // left edge on the fill's right edge, at 75 in the horizontal example.
                    translate.X = clipRect.Width;
                }

                MarkerElement.RenderTransform = translate;
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // These self-assignments do real work: they run the setters again now that the Image
            // parts exist, which loads any URIs that were set before the template was applied.
            BackgroundSource = BackgroundSource;
            ProgressSource = ProgressSource;
            MarkerSource = MarkerSource;
            RenderProgressBar();
        }
    }
}
