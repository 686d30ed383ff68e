/*
 * Control with the same text, stroke, radius, thickness and padding properties and the same
 * pressed-state handling as RectangleButton, plus an icon image and its padding. All values are
 * dependency properties for the default template to bind to. Its own code only wires pointer
 * events to the "Pressed" and "Normal" visual states; layout and drawing come entirely from the
 * template.
 */
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

namespace Renrebex.UI
{
    public class RectangleIconButton : Control
    {

        /// <summary>
        /// Null metadata means no default is supplied here and no callback runs when a value
        /// changes.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty PressedStrokeProperty =
            DependencyProperty.Register("PressedStroke", typeof(Brush), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty TintOnPressedProperty =
            DependencyProperty.Register("TintOnPressed", typeof(bool), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty TextPaddingProperty =
            DependencyProperty.Register("TextPadding", typeof(Thickness), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty RadiusXProperty =
            DependencyProperty.Register("RadiusX", typeof(double), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty RadiusYProperty =
            DependencyProperty.Register("RadiusY", typeof(double), typeof(RectangleIconButton), null);

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(RectangleIconButton), null);

        /// <summary>
        /// Space around the icon, which the template applies.
        /// </summary>
        public static readonly DependencyProperty IconPaddingProperty =
            DependencyProperty.Register("IconPadding", typeof(Thickness), typeof(RectangleIconButton), null);

        /// <summary>
        /// Image shown as the icon; any ImageSource, such as a BitmapImage, can be assigned.
        /// </summary>
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(RectangleIconButton), null);
            

        public RectangleIconButton()
        {
            // Looks up the default style keyed by this exact type, so a style written for
            // RectangleButton does not apply here.
            this.DefaultStyleKey = typeof(RectangleIconButton);

            // A press enters Pressed; release, leaving the control, cancellation and lost capture
            // all return it to Normal.
            this.PointerPressed += TintImage;
            this.PointerReleased += UnTintImage;
            this.PointerExited += UnTintImage;
            this.PointerCanceled += UnTintImage;
            this.PointerCaptureLost += UnTintImage;
        }

        private void TintImage(object sender, PointerRoutedEventArgs e)
        {
            // State names must match the template's visual state groups; an unknown name makes
            // GoToState return false without an error.
            VisualStateManager.GoToState(this, "Pressed", true);
        }

        /// <summary>
        /// The object parameter fits the pointer event delegates by contravariance, so all four
        /// ending events share this handler.
        /// </summary>
        private void UnTintImage(object sender, object e)
        {
            VisualStateManager.GoToState(this, "Normal", true);
        }

        /// <summary>
        /// This is a wrapper only: XAML sets the dependency property directly, so any code placed
        /// here is bypassed by bindings.
        /// </summary>
        public string Text
        {
            get { return (string)(GetValue(TextProperty)); }
            set { SetValue(TextProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)(GetValue(StrokeProperty)); }
            set { SetValue(StrokeProperty, value); }
        }

        public Brush PressedStroke
        {
            get { return (Brush)(GetValue(PressedStrokeProperty)); }
            set { SetValue(PressedStrokeProperty, value); }
        }

        public bool TintOnPressed
        {
            get { return (bool)(GetValue(TintOnPressedProperty)); }
            set { SetValue(TintOnPressedProperty, value); }
        }

        public Thickness TextPadding
        {
            get { return (Thickness)(GetValue(TextPaddingProperty)); }
            set { SetValue(TextPaddingProperty, value); }
        }

        public double RadiusX
        {
            get { return (double)(GetValue(RadiusXProperty)); }
            set { SetValue(RadiusXProperty, value); }
        }

        public double RadiusY
        {
            get { return (double)(GetValue(RadiusYProperty)); }
            set { SetValue(RadiusYProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)(GetValue(StrokeThicknessProperty)); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public Thickness IconPadding
        {
            get { return (Thickness)(GetValue(IconPaddingProperty)); }
            set { SetValue(IconPaddingProperty, value); }
        }

        public ImageSource IconSource
        {
            get { return (ImageSource)(GetValue(IconSourceProperty)); }
            set { SetValue(IconSourceProperty, value); }
        }
    }
}
