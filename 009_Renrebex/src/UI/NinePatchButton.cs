/*
 * A content control that draws its background from three NinePatchImage template parts (normal,
 * pressed and disabled) and switches between the "Pressed" and "Normal" visual states as the
 * pointer acts. OnButtonPressed enters "Pressed", raises PressedDown and only then subscribes the
 * release, exit, cancel and capture-lost handlers. A release raises Pressed; each of these paths
 * goes back to "Normal" and unsubscribes again. UpdateBitmaps copies the source Uris into the
 * background parts and can reuse Source, tinted half black, as the pressed image. When
 * UseNinePatchPadding is set, the text margin follows the normal background's nine-patch padding
 * through its PaddingChanged event.
 */
using System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Renrebex.UI
{
    public partial class NinePatchButton : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NinePatchButton), null);

        /// <summary>
        /// Source and PressedSource have a change callback, so their backgrounds also update when
        /// XAML or a binding sets them without the CLR setter. DisabledSource has none and is
        /// pushed only by its setter.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(NinePatchButton), new PropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty PressedSourceProperty = DependencyProperty.Register("PressedSource", typeof(Uri), typeof(NinePatchButton), new PropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty DisabledSourceProperty = DependencyProperty.Register("DisabledSource", typeof(Uri), typeof(NinePatchButton), null);

        public static readonly DependencyProperty IconSourceProperty = DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(NinePatchButton), null);

        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(NinePatchButton), null);

        public static readonly DependencyProperty TintSourceOnPressedProperty = DependencyProperty.Register("TintSourceOnPressed", typeof(bool), typeof(NinePatchButton), null);

        public static readonly DependencyProperty UseNinePatchPaddingProperty = DependencyProperty.Register("UseNinePatchPadding", typeof(bool), typeof(NinePatchButton), null);

        public static readonly DependencyProperty HorizontalTextAlignmentProperty = DependencyProperty.Register("HorizontalTextAlignment", typeof(HorizontalAlignment), typeof(NinePatchButton), null);

        public static readonly DependencyProperty VerticalTextAlignmentProperty = DependencyProperty.Register("VerticalTextAlignment", typeof(VerticalAlignment), typeof(NinePatchButton), null);

        public static readonly DependencyProperty HorizontalIconAlignmentProperty = DependencyProperty.Register("HorizontalIconAlignment", typeof(HorizontalAlignment), typeof(NinePatchButton), null);

        public static readonly DependencyProperty VerticalIconAlignmentProperty = DependencyProperty.Register("VerticalIconAlignment", typeof(VerticalAlignment), typeof(NinePatchButton), null);

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(NinePatchButton), null);

        private object bitmapLock = new object();

        /// <summary>
        /// These getters look up the template part on every access and return null before the
        /// template is applied or when the part has another type.
        /// </summary>
        private NinePatchImage defaultBackgroundElement
        {
            get
            {
                return GetTemplateChild("backgroundNormal") as NinePatchImage;
            }
        }

        private NinePatchImage pressedBackgroundElement
        {
            get
            {
                return GetTemplateChild("backgroundPressed") as NinePatchImage;
            }
        }

        private NinePatchImage disabledBackgroundElement
        {
            get
            {
                return GetTemplateChild("backgroundDisabled") as NinePatchImage;
            }
        }

        private TextBlock textBlock
        {
            get
            {
                return GetTemplateChild("text") as TextBlock;
            }
        }

        private Image iconImage
        {
            get
            {
                return GetTemplateChild("iconImage") as Image;
            }
        }

        public string Text
        {
            get
            {
                return GetValue(TextProperty) as string;
            }
            set
            {
                SetValue(TextProperty, value);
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
                SetValue(SourceProperty, value);

                // Before the template is applied the element is null and only the dependency
                // property is stored; OnApplyTemplate pushes the value later.
                if (defaultBackgroundElement != null)
                {
                    defaultBackgroundElement.Source = value;
                }
            }
        }

        public Uri PressedSource
        {
            get
            {
                return GetValue(PressedSourceProperty) as Uri;
            }
            set
            {
                SetValue(PressedSourceProperty, value);

                if (pressedBackgroundElement != null)
                {
                    pressedBackgroundElement.Source = value;
                }
            }
        }

        public Uri DisabledSource
        {
            get
            {
                return GetValue(DisabledSourceProperty) as Uri;
            }
            set
            {
                SetValue(DisabledSourceProperty, value);

                if (disabledBackgroundElement != null)
                {
                    disabledBackgroundElement.Source = value;
                }
            }
        }

        public bool TintSourceOnPressed
        {
            get
            {
                return (bool)GetValue(TintSourceOnPressedProperty);
            }
            set
            {
                SetValue(TintSourceOnPressedProperty, value);

                // UpdateBitmaps chooses between the tinted Source and PressedSource for the
                // pressed background.
                UpdateBitmaps();
            }
        }

        public bool UseNinePatchPadding
        {
            get
            {
                return (bool)GetValue(UseNinePatchPaddingProperty);
            }
            set
            {
                SetValue(UseNinePatchPaddingProperty, value);

                // Switching this off leaves the margin that was set earlier on the text, because
                // UpdatePadding only ever assigns it.
                UpdatePadding();
            }
        }

        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)GetValue(TextAlignmentProperty);
            }
            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }

        public ImageSource IconSource
        {
            get
            {
                return GetValue(IconSourceProperty) as ImageSource;
            }
            set
            {
                SetValue(IconSourceProperty, value);
            }
        }

        public Thickness IconMargin
        {
            get
            {
                return (Thickness)GetValue(IconMarginProperty);
            }
            set
            {
                SetValue(IconMarginProperty, value);
            }
        }

        public HorizontalAlignment HorizontalTextAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalTextAlignmentProperty);
            }
            set
            {
                SetValue(HorizontalTextAlignmentProperty, value);
            }
        }

        public VerticalAlignment VerticalTextAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(VerticalTextAlignmentProperty);
            }
            set
            {
                SetValue(VerticalTextAlignmentProperty, value);
            }
        }

        public HorizontalAlignment HorizontalIconAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalIconAlignmentProperty);
            }
            set
            {
                SetValue(HorizontalIconAlignmentProperty, value);
            }
        }

        public VerticalAlignment VerticalIconAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(VerticalIconAlignmentProperty);
            }
            set
            {
                SetValue(VerticalIconAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Raised on a pointer release that follows a press. PressedDown is raised when the press
        /// itself starts.
        /// </summary>
        public event EventHandler<PressedEventArgs> Pressed;

        public event EventHandler<PressedEventArgs> PressedDown;

        private void RegisterOnReleaseHandlers()
        {
            // Subscribed only for the length of a press, so a release or exit without an earlier
            // press does nothing here.
            PointerReleased += OnButtonReleased;
            PointerExited += OnButtonCancel;
            PointerCanceled += OnButtonCancel;
            PointerCaptureLost += OnButtonCancel;
        }

        private void UnregisterOnReleaseHandlers()
        {
            // Each subscription must be removed before the next press; otherwise += would add the
            // handlers twice and Pressed would be raised twice for one release.
            PointerReleased -= OnButtonReleased;
            PointerExited -= OnButtonCancel;
            PointerCanceled -= OnButtonCancel;
            PointerCaptureLost -= OnButtonCancel;
        }

        /// <summary>
        /// A change callback runs only when the stored value really changes, so setting the same
        /// Uri again does not reach UpdateBitmaps this way.
        /// </summary>
        protected static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as NinePatchButton;

            if (button != null)
            {
                button.UpdateBitmaps();
            }
        }

        /// <summary>
        /// This also reapplies the tint fallback, so a later Source change keeps the tinted pressed
        /// image while TintSourceOnPressed is set and PressedSource is null.
        /// </summary>
        private void UpdateBitmaps()
        {
            if (defaultBackgroundElement != null)
            {
                defaultBackgroundElement.Source = Source;
            }

            if (pressedBackgroundElement != null)
            {
                // The fallback needs all three conditions. With PressedSource set, or with Source
                // null, the pressed image is PressedSource, which may be null.
                if (TintSourceOnPressed && PressedSource == null && Source != null)
                {
                    pressedBackgroundElement.Source = Source;
                    Color half_black = Colors.Black;
                    // The alpha of 128 out of 255 makes a black of about half opacity.
                    half_black.A = 128;
                    pressedBackgroundElement.TintColor = half_black;
                }
                else
                {
                    pressedBackgroundElement.Source = PressedSource;
                    // White is written every time, so switching back from the fallback also resets
                    // the tint.
                    pressedBackgroundElement.TintColor = Colors.White;
                }
            }
        }

        private void OnButtonPressed(object sender, PointerRoutedEventArgs args)
        {
            VisualStateManager.GoToState(this, "Pressed", true);

            // The handlers are subscribed after the state change and before PressedDown, so a
            // release during a PressedDown handler is still caught.
            RegisterOnReleaseHandlers();

            var handler = this.PressedDown;

            if (handler != null)
            {
                handler(this, new PressedEventArgs(args));
            }
        }

        private void OnButtonReleased(object sender, PointerRoutedEventArgs args)
        {
            // Restores the state and unsubscribes before raising Pressed, so a handler that
            // presses again starts with clean subscriptions.
            OnButtonCancel(sender, args);

            var handler = this.Pressed;

            if (handler != null)
            {
                handler(this, new PressedEventArgs(args));
            }
        }

        private void OnButtonCancel(object sender, object args)
        {
            // Exit, cancel and capture loss all end the press like a release does, but none of
            // them raises Pressed.
            VisualStateManager.GoToState(this, "Normal", true);
            UnregisterOnReleaseHandlers();
        }

        /// <summary>
        /// The optional object parameters let this method serve as the PaddingChanged EventHandler
        /// and also be called with no arguments.
        /// </summary>
        private void UpdatePadding(object sender = null, object e = null)
        {
            if (this.defaultBackgroundElement != null && UseNinePatchPadding && this.textBlock != null)
            {
                // Copies the padding of the current normal background, which is an empty Thickness
                // while no nine-patch has been built.
                this.textBlock.Margin = this.defaultBackgroundElement.NinePatchPadding;
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Requires the template to contain a NinePatchImage named backgroundNormal, because it
            // is dereferenced here without a null check.
            defaultBackgroundElement.PaddingChanged += UpdatePadding;

            UpdatePadding();

            // Runs each setter so the template parts get values that were stored before they
            // existed. Source runs last, so the normal background gets its image after the pressed
            // and disabled ones.
            PressedSource = GetValue(PressedSourceProperty) as Uri;

            DisabledSource = GetValue(DisabledSourceProperty) as Uri;

            Source = GetValue(SourceProperty) as Uri;

            // Runs UpdateBitmaps once the template parts exist, which applies the tint fallback
            // even when the source values did not change.
            TintSourceOnPressed = TintSourceOnPressed;
        }
    }
}
