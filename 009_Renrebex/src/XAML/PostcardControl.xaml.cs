/*
 * Overlays an editable text box on a postcard image, positions and sizes it as fractions of the
 * root element's size, and shrinks its font so the text fits. Root size changes and the
 * TextBoxRect, TextBoxPadding and TextBoxText setters all go through UpdateTextboxBounds, which
 * places the box and then resizes the font, while typing resizes the font directly. The font size
 * is found by bisection, measuring a separate TextBlock that copies the text box's styling.
 * ApplyStyles runs in the constructor so that copy matches the themed box before any measurement.
 */
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Themes;
using System;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.XAML
{
    public sealed partial class PostcardControl : UserControl
    {
        /// <summary>
        /// Measuring surrogate for the text box; its text, width and font size are overwritten on
        /// every measurement.
        /// </summary>
        private TextBlock layoutTextblock = new TextBlock();
        /// <summary>
        /// Height the text may occupy (box height minus vertical padding). It stays zero until the
        /// first bounds update, so no measured height is below it and the search falls to its lower
        /// bound.
        /// </summary>
        private double maxTextboxElementHeight = 0.0;
        /// <summary>
        /// Fractions of the root element's size; the default covers the whole control.
        /// </summary>
        private Rect textboxRect = new Rect(0f, 0f, 1f, 1f);
        private Thickness textboxPadding = new Thickness(10f);
        private double maxFontSize = 35.0;

        public PostcardControl() {
            InitializeComponent();
            ApplyStyles();
        }

        public Thickness TextBoxPadding {
            get { return textboxPadding; }
            set {
                textboxPadding = value;
                UpdateTextboxBounds();
            }
        }

        public TextBox TextElement {
            get { return TextboxElement; }
        }

        public Image Postcard {
            get { return PostcardElement; }
        }

        public Uri PostcardUri {
            get {
                var aux = PostcardElement.Source as BitmapImage;
                return (aux != null) ? aux.UriSource : null;
            }
            set {
                if (value != null)
                    PostcardElement.Source = new BitmapImage(value);
                else
                    PostcardElement.Source = null;
            }
        }

        public Rect TextBoxRect {
            get { return textboxRect; }
            set {
                textboxRect = value;
                UpdateTextboxBounds();
            }
        }

        public String TextBoxText {
            get { return TextboxElement.Text; }
            set {
                // setting text here does not call the OnTextChanged(). We must, therefore manually
                // recalc the text box.
                TextboxElement.Text = value;
                UpdateTextboxBounds();
            }
        }

        /// <summary>
        /// Puts the caret after the last character before focusing, and hides the base Focus.
        /// </summary>
        public new void Focus() {
            TextElement.Select(TextElement.Text.Length, 0);
            TextElement.Focus(FocusState.Programmatic);
        }

        private void ApplyStyles() {
            // The theme supplies the upper bound of the font-size search, replacing the 35
            // default.
            UITheme.AssignDouble(ref maxFontSize, UITheme.SharePostcardMaxFontSize);

            UITheme.AssignFont(TextboxElement, UITheme.SharePostcardFont);
            UITheme.AssignForegroundColor(TextboxElement, UITheme.SharePostcardFontColor);

            TextboxElement.VerticalContentAlignment = VerticalAlignment.Center;
            TextboxElement.VerticalAlignment = VerticalAlignment.Center;
            TextboxElement.FlowDirection = LocalizationManager.FlowDirection;


            // layoutTextblock has the same settings for Textblock as textboxElement 
            // for Textbox. Needed only for Line wrapping calculation.
            layoutTextblock.TextTrimming = TextTrimming.WordEllipsis;
            // Copied once, after the theme is applied above, so later font changes on the text box
            // are not mirrored here.
            layoutTextblock.Margin = TextboxElement.Margin;
            layoutTextblock.Padding = TextboxElement.Padding;
            layoutTextblock.VerticalAlignment = TextboxElement.VerticalAlignment;
            layoutTextblock.CharacterSpacing = TextboxElement.CharacterSpacing;
            layoutTextblock.FlowDirection = TextboxElement.FlowDirection;
            layoutTextblock.FontFamily = TextboxElement.FontFamily;
            layoutTextblock.FontStyle = TextboxElement.FontStyle;
            layoutTextblock.FontStretch = TextboxElement.FontStretch;
            layoutTextblock.FontWeight = TextboxElement.FontWeight;
            layoutTextblock.TextAlignment = TextboxElement.TextAlignment;
            layoutTextblock.TextWrapping = TextboxElement.TextWrapping;
        }

        private void UpdateTextboxBounds() {
            double scale = 0f;
            if (PostcardElement.ActualWidth > 0) {
                // Widens the box by the image's overflow past the root. Example: postcard width
                // 1100 and root width 1000 give scale 100/1100 ≈ 0.091, so the box grows about 91
                // px and shifts left about 45 px. A root wider than the image makes scale negative
                // and narrows the box.
                scale = (PostcardElement.ActualWidth - RootElement.ActualWidth) / PostcardElement.ActualWidth;
            }

            // compensate for fact that the image has h-flip mirror on start and end.
            Canvas.SetLeft(TextboxElement, RootElement.ActualWidth * (TextBoxRect.X - scale * 0.5f));
            Canvas.SetTop(TextboxElement, RootElement.ActualHeight * TextBoxRect.Y);

            // compensate for fact that the image has h-flip mirror on start and end.
            TextboxElement.Width = RootElement.ActualWidth * (TextBoxRect.Width + scale);
            // Example: root height 400, rect height 0.5 and padding 10 top and bottom give 200 -
            // 20 = 180; the result is clamped at zero.
            this.maxTextboxElementHeight = Math.Max(RootElement.ActualHeight * TextBoxRect.Height - (textboxPadding.Top + textboxPadding.Bottom), 0f);

            TextboxElement.Height = RootElement.ActualHeight * TextBoxRect.Height;
            layoutTextblock.Width = TextboxElement.Width;

            UpdateTextBoxFontSize();
        }

        private void RootElementSizeChanged(object sender, Windows.UI.Xaml.SizeChangedEventArgs args) {
            UpdateTextboxBounds();
        }

        private void TexBoxTextChanged(object sender, TextChangedEventArgs e) {
            // Scale the font so long as it fits the maxTextboxElementHeight textbox height.
            UpdateTextBoxFontSize();
        }

        private void UpdateTextBoxFontSize() {
            // Empty text keeps whatever font size was last set.
            if (TextboxElement.Text.Length > 0) {
                // Rounding up can overshoot the fitting size by under one point.
                double newFontSize = Math.Ceiling(CalculateFontSize(TextboxElement.Text));
                if (newFontSize != TextboxElement.FontSize) {
                    TextboxElement.FontSize = newFontSize;
                }
            }
        }

        /// <summary>
        /// Calculates the font size for TextElement. It iterates from max font size
        /// and calculates TextElement's height for each chaged size and tests it against
        /// maxTextboxElementHeight.
        /// </summary>
        private double CalculateFontSize(String text) {
            layoutTextblock.Text = text;
            // Wrapping width excludes horizontal padding and never drops below 10.
            layoutTextblock.Width = Math.Max(TextboxElement.Width - (textboxPadding.Right + textboxPadding.Left), 10);
            double lowerFontSize = 0.01f;
            double upperFontSize = this.maxFontSize;
            // The counter is checked after each probe, so at most six midpoints are tried; with a
            // 35 maximum the range narrows to about 0.55.
            int maxIterations = 5;

            double currentTextHeight = CalculateTextHeight(upperFontSize);
            // If the largest size already fits, no search is needed.
            if (currentTextHeight < maxTextboxElementHeight) {
                // Current font size is below maximum constraining size.
                return upperFontSize;
            }

            // We've gone over the available height. Start bisecting.
            double estimatedFontSize;
            bool shouldScaleUp;
            while (true) {
                estimatedFontSize = lowerFontSize + (upperFontSize - lowerFontSize) * 0.5f;
                shouldScaleUp = CalculateTextHeight(estimatedFontSize) < maxTextboxElementHeight;

                if (shouldScaleUp) {
                    lowerFontSize = estimatedFontSize;
                } else {
                    upperFontSize = estimatedFontSize;
                }

                if (maxIterations-- == 0 || lowerFontSize == upperFontSize) {
                    break;
                }
            }

            // Both branches give the largest probed size that fitted, or the 0.01 floor when none
            // did.
            return shouldScaleUp ? estimatedFontSize : lowerFontSize;
        }

        private double CalculateTextHeight(double fontSize) {
            layoutTextblock.FontSize = fontSize;
            // NaN lets the measured height follow the content.
            layoutTextblock.Height = Double.NaN;

            // A very tall constraint lets width alone decide the wrapping.
            layoutTextblock.Measure(new Size(layoutTextblock.Width, 10000));
            return layoutTextblock.ActualHeight;
        }
    }
}
