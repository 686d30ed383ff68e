/*
 * Shows an image inside a shape and slides that shape's ImageBrush sideways as Progress moves
 * between 0 and 1, and can also show an overlay image in the template's OverlayElement.
 * ProgressSource reads the image's pixel size once, and UpdateProgress uses that width for the
 * offset. UpdateShape puts the shape into the template's RootElement grid and fills it with a
 * brush built from ProgressSource. Each setter redraws by calling UpdateShape and then
 * UpdateProgress. Template parts are null until the template is applied, so OnApplyTemplate runs
 * the setters again to push the stored values into the new parts.
 */
using System;
using Renrebex.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Shapes;

namespace Renrebex.UI
{
    public class MaskedProgressBar : Control
    {
        public static readonly DependencyProperty ProgressSourceProperty = DependencyProperty.Register("ProgressSource", typeof(Uri), typeof(MaskedProgressBar), null);

        public static readonly DependencyProperty OverlaySourceProperty = DependencyProperty.Register("OverlaySource", typeof(Uri), typeof(MaskedProgressBar), null);

        public static readonly DependencyProperty ProgressShapeProperty = DependencyProperty.Register("ProgressShape", typeof(Windows.UI.Xaml.Shapes.Shape), typeof(MaskedProgressBar), null);

        /// <summary>
        /// Registered without a change callback, so only the CLR setter clamps and redraws; a value
        /// written straight through SetValue, as XAML or a binding does, never reaches it.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(MaskedProgressBar), null);

        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(MaskedProgressBar), null);

        public MaskedProgressBar()
        {
            DefaultStyleKey = typeof(MaskedProgressBar);
        }

        /// <summary>
        /// Each template part is looked up again on every access. These direct casts give null when
        /// the part is missing but throw when the named element has another type.
        /// </summary>
        private Image OverlayElement
        {
            get
            {
                return (Image)GetTemplateChild("OverlayElement");
            }
        }

        private Grid RootElement
        {
            get
            {
                return (Grid)GetTemplateChild("RootElement");
            }
        }

        private ImageBrush ProgressImageBrush
        {
            get
            {
                return GetTemplateChild("ProgressImageBrush") as ImageBrush;
            }
        }

        /// <summary>
        /// Clamped copy of Progress that UpdateProgress uses. The dependency property keeps the
        /// value exactly as it was given.
        /// </summary>
        private double progress;

        public double Progress
        {
            get
            {
                return (double)GetValue(ProgressProperty);
            }
            set
            {
                // For example, 1.3 is stored here as 1 and -0.2 as 0, while the getter still
                // returns 1.3 or -0.2 from the dependency property.
                progress = value < 0d ? 0d : value > 1d ? 1d : value;
                SetValue(ProgressProperty, value);
                UpdateProgress();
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

        public Windows.UI.Xaml.Shapes.Shape ProgressShape
        {
            get
            {
                return (Windows.UI.Xaml.Shapes.Shape)GetValue(ProgressShapeProperty);
            }
            set
            {
                // Detaches the current shape from its parent so it does not stay in RootElement
                // beside the replacement.
                if (ProgressShape != null)
                {
                    ProgressShape.RemoveFromParent();
                }

                Windows.UI.Xaml.Shapes.Shape newValue = null;

                // A null value becomes a plain Rectangle, so UpdateShape and UpdateProgress always
                // find a shape after this setter has run.
                if (value == null)
                {
                    newValue = new Rectangle();
                }
                else
                {
                    // Stores what DeepClone returns rather than value itself.
                    newValue = value.DeepClone();
                }

                SetValue(ProgressShapeProperty, newValue);
                UpdateShape();
                // UpdateShape runs first because UpdateProgress only moves a brush that is already
                // set as the shape's Fill.
                UpdateProgress();
            }
        }

        /// <summary>
        /// -1 means the image size is unknown, and UpdateProgress then leaves the brush where it
        /// is.
        /// </summary>
        private int progressImageWidth = -1, progressImageHeight = -1;

        public Uri ProgressSource
        {
            get
            {
                return GetValue(ProgressSourceProperty) as Uri;
            }
            set
            {
                // Returns early only when the Uri is unchanged and a size is already known, so a
                // value whose size was never read is loaded again.
                if (ProgressSource == value && progressImageWidth > 0 && progressImageHeight > 0)
                {
                    return;
                }

                SetValue(ProgressSourceProperty, value);

                if (value != null)
                {
                    // In design mode the bitmap is not read, so the size keeps its earlier value,
                    // which starts at -1.
                    if (!CommonUtils.IsInDesignMode)
                    {
                        WriteableBitmap wb = ImageUtils.GetCachedWriteableBitmap(value);
                        progressImageWidth = wb.PixelWidth;
                        progressImageHeight = wb.PixelHeight;
                        wb = null;
                    }
                }
                else
                {
                    progressImageHeight = progressImageWidth = -1;
                }

                UpdateShape();
                UpdateProgress();
            }
        }

        public Uri OverlaySource
        {
            get
            {
                return GetValue(OverlaySourceProperty) as Uri;
            }
            set
            {
                SetValue(OverlaySourceProperty, value);

                // The overlay shows only once the template exists; before that, OnApplyTemplate
                // sets it again.
                if (value != null && OverlayElement != null)
                {
                    OverlayElement.Source = new BitmapImage(value);
                }
                else if (OverlayElement != null)
                {
                    OverlayElement.Source = null;
                }

                UpdateProgress();
            }
        }

        private void UpdateShape()
        {
            var shape = ProgressShape;

            if (RootElement != null && shape != null)
            {
                // If shape not in RootElement, put it there
                if (shape.Parent != RootElement)
                {
                    shape.RemoveFromParent();

                    // Index 0 makes the shape the first child of the grid, so other children of
                    // equal z-index draw over it.
                    RootElement.Children.Insert(0, shape);
                }

                if (ProgressSource != null)
                {
                    // Each call builds a new brush, which replaces any Transform that
                    // UpdateProgress set earlier, so UpdateProgress must run after this.
                    shape.Fill = new ImageBrush()
                    {
                        ImageSource = new BitmapImage(ProgressSource),
                        Stretch = Windows.UI.Xaml.Media.Stretch.UniformToFill,
                        AlignmentX = AlignmentX.Left
                    };
                }
            }
            else if (shape == null && RootElement != null && ProgressSource != null)
            {
                shape.Fill = new ImageBrush()
                {
                    ImageSource = new BitmapImage(ProgressSource),
                    Stretch = Windows.UI.Xaml.Media.Stretch.UniformToFill,
                    AlignmentY = AlignmentY.Top
                };
            }
        }

        private void UpdateProgress()
        {
            // Does nothing until the template is applied.
            if (RootElement == null || ProgressShape == null)
            {
                return;
            }

            var brush = ProgressShape.Fill as ImageBrush;
            var bitmapImage = brush != null ? brush.ImageSource as BitmapImage : null;

            // Needs both an ImageBrush fill with a bitmap and a known pixel width.
            if (bitmapImage != null && progressImageWidth > 0)
            {
                double halfWidth = (double)progressImageWidth * 0.5d;

                // The offset runs from minus half the width up to 0. With a width of 200,
                // halfWidth is 100, so progress 0 gives X = -100, 0.5 gives -50 and 1 gives 0.
                brush.Transform = new TranslateTransform { X = -halfWidth + progress * halfWidth };
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Assigning each property to itself runs its setter against the new template.
            // ProgressShape comes first, so its UpdateShape already fills the shape even when the
            // ProgressSource setter returns early.
            ProgressShape = ProgressShape;
            ProgressSource = ProgressSource;
            OverlaySource = OverlaySource;
        }
    }
}
