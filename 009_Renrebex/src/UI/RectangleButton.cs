/*
 * Templated button-like control that takes its template from the default style found by its own
 * type. It carries text, stroke brushes, corner radii, stroke thickness and text padding as
 * dependency properties for that template to bind to. It does no drawing itself: pressing moves it
 * to the "Pressed" visual state, and any release, exit, cancel or loss of capture moves it back to
 * "Normal".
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
    public class RectangleButton : Control
    {

        /// <summary>
        /// Registered with null metadata, so there is no change callback; a new value reaches the
        /// screen only through template bindings.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(RectangleButton), null);

        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(RectangleButton), null);

        public static readonly DependencyProperty PressedStrokeProperty =
            DependencyProperty.Register("PressedStroke", typeof(Brush), typeof(RectangleButton), null);

        public static readonly DependencyProperty TintOnPressedProperty =
            DependencyProperty.Register("TintOnPressed", typeof(bool), typeof(RectangleButton), null);

        public static readonly DependencyProperty TextPaddingProperty =
            DependencyProperty.Register("TextPadding", typeof(Thickness), typeof(RectangleButton), null);

        public static readonly DependencyProperty RadiusXProperty =
            DependencyProperty.Register("RadiusX", typeof(double), typeof(RectangleButton), null);

        public static readonly DependencyProperty RadiusYProperty =
            DependencyProperty.Register("RadiusY", typeof(double), typeof(RectangleButton), null);

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(RectangleButton), null);

        public RectangleButton()
        {
            // Points the framework at the default style keyed by this type in the theme resources;
            // without a matching style the control has no template and shows nothing.
            this.DefaultStyleKey = typeof(RectangleButton);

            // Every way a press can end returns the control to Normal, so it does not stay pressed
            // when the pointer slides off or capture is taken away.
            this.PointerPressed += TintImage;
            this.PointerReleased += UnTintImage;
            this.PointerExited += UnTintImage;
            this.PointerCanceled += UnTintImage;
            this.PointerCaptureLost += UnTintImage;
        }

        private void TintImage(object sender, PointerRoutedEventArgs e)
        {
            // The true argument plays the template's transitions; if the template has no such
            // state, GoToState returns false and nothing changes.
            VisualStateManager.GoToState(this, "Pressed", true);
        }

        /// <summary>
        /// Taking object as the argument type lets this one handler serve four pointer events
        /// through delegate contravariance.
        /// </summary>
        private void UnTintImage(object sender, object e)
        {
            VisualStateManager.GoToState(this, "Normal", true);
        }

        /// <summary>
        /// XAML bindings and styles set the dependency property directly and skip this wrapper, so
        /// extra logic added here would not always run.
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
    }
}
