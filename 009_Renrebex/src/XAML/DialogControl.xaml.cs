/*
 * A modal dialog with an optional title, message, custom content panels, a close button and a row
 * of equal-width buttons built from a string array. The static ShowAsync fills in these parts,
 * awaits the popup and returns the index of the chosen button. Both the close button and the row
 * buttons share one lock-guarded flag, so only the first press counts and Finished is raised at
 * most once. Because the close handler never sets an index, closing leaves PressedButtonIndex at
 * -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Renrebex.UI.Animations;

namespace Renrebex.XAML
{
    public sealed partial class DialogControl : UserControl, ISimplePopup
    {
        /// <summary>
        /// Set by whichever press comes first; after that, both handlers return without doing
        /// anything.
        /// </summary>
        private bool buttonPressed = false;
        private object buttonPressedLock = new object();
        /// <summary>
        /// -1 means no row button was chosen, which is also the value left after the close button
        /// is used.
        /// </summary>
        private int pressedButtonIndex = -1;
        private string[] buttonTexts;
        private bool customContent = false;
        public DialogControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the named elements it styles exist only once
            // the markup has loaded.
            ApplyStyles();

            this.TitleElement.FlowDirection = LocalizationManager.FlowDirection;
            this.MessageElement.FlowDirection = LocalizationManager.FlowDirection;

            // The title, message and separator start collapsed, and the Title and Message setters
            // reveal them only for non-empty text.
            this.TitleElement.Visibility = Visibility.Collapsed;
            UITheme.AssignFont(this.TitleElement, UITheme.GetCurrentLanguageOverride(UITheme.PopupTitleFont));

            this.MessageElement.Visibility = Visibility.Collapsed;

            this.SeperatorElement.Visibility = Visibility.Collapsed;

            // Removes any buttons placed in markup so that SetButtonTexts alone decides the button
            // row.
            ButtonsGridPlaceholderElement.Children.Clear();
        }
        void ApplyStyles()
        {
            UITheme.AssignSource(this.CloseButtonElement, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(this.BackgroundImage, UITheme.DefaultModalViewBackgroundUri);
            UITheme.AssignForegroundColor(this.TitleElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(this.MessageElement, UITheme.DefaultTextColor);
            UITheme.AssignFont(this.OKButton, UITheme.PopupTitleFont);
            UITheme.AssignFont(this.CancelButton, UITheme.PopupTitleFont);
        }
        public event EventHandler Finished;
        public string Title
        {
            get { return TitleElement.Text; }
            set 
            {
                // Null is stored as empty text. An empty value does not collapse the title again,
                // so a title shown earlier stays visible.
                TitleElement.Text = value ?? "";
                if (value != null && value.Length > 0)
                {
                    TitleElement.Visibility = Visibility.Visible;
                    SeperatorElement.Visibility = Visibility.Visible;
                }
            }
        }
        public string Message
        {
            get { return MessageElement.Text; }
            set
            {
                MessageElement.Text = value ?? "";
                // While customContent is set, the text is stored but the message stays hidden.
                if (value != null && value.Length > 0 && !customContent)
                {
                    MessageElement.Visibility = Visibility.Visible;
                }
            }
        }
        public bool ShowCloseButton
        {
            get { return CloseButtonElement.Visibility == Visibility.Visible; }
            set { CloseButtonElement.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        public int PressedButtonIndex { get { return pressedButtonIndex; } }

        void CloseButtonPressed(object sender, object args)
        {
            // The check and the set run together under the lock, so two presses arriving close
            // together cannot both pass.
            lock (buttonPressedLock)
            {
                if (buttonPressed) return;
                buttonPressed = true;
            }
            if (Finished != null) Finished(this, null);
        }

        void ButtonPressed(object sender, object args)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed) return;
                buttonPressed = true;
            }
            if (pressedButtonIndex > 0) return;
            // The button's position among its parent's children equals its column, because
            // SetButtonTexts adds the buttons in order.
            pressedButtonIndex = ((Panel)((FrameworkElement)sender).Parent).Children.IndexOf((UIElement)sender);
            if (Finished != null) Finished(this, null);
        }
        
        NinePatchButton CreateButton(string name)
        {
            NinePatchButton button = new NinePatchButton();

            button.Text = name;
            button.Style = (Style)this.Resources["DefaultSmallButton"];

            UITheme.AssignForegroundColor(button, UITheme.DefaultButtonTextColor);
            UITheme.AssignSource(button, UITheme.DefaultButtonBackgroundUri);
            button.HorizontalAlignment = HorizontalAlignment.Stretch;
            UITheme.AssignFont(button, UITheme.PopupTitleFont);

			return button;
        }

        /// <summary>
        /// Properties are set before the popup is awaited, and the index is read only after the
        /// await finishes. For example, with buttons {"Yes","No"}, pressing "No" returns 1.
        /// </summary>
        public static async Task<int> ShowAsync(string title, string message, string[] buttons, bool showCloseButton = true)
        {
                    DialogControl dialog = new DialogControl();
            dialog.Title = title;
            dialog.Message = message;
            dialog.SetButtonTexts(buttons);
            dialog.ShowCloseButton = showCloseButton;

            await dialog.ShowAsPopupAsync(0, true);
            return dialog.PressedButtonIndex;
        }


public async Task<bool> ShowAsync()
        {
            // The 300 ms delay matches the animation's duration, so the await ends when the
            // fade-in ends.
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 0.0f, 1, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            
            return true;
        }

        public async Task<bool> HideAsync()
        {
            // The 300 ms delay matches the fade-out, so callers can remove the popup once it is
            // invisible.
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 1, 0.0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            
            return true;
        }

        public void AddContent(Panel content)
        {
            if (content == null)
            {
                return;
            }

            // Custom content replaces the message, which stays hidden until RemoveContent restores
            // it.
            MessageElement.Visibility = Visibility.Collapsed;
            ContentElement.Children.Add(content);
        }

        public void RemoveContent(Panel content)
        {
            if (content == null)
            {
                return;
            }

            if (ContentElement.Children.Contains(content))
            {
                ContentElement.Children.Remove(content);
            }

            // The message is shown again only when exactly one child remains and there is message
            // text to show.
            if (ContentElement.Children.Count == 1 && MessageElement.Text.Length > 0)
            {
                MessageElement.Visibility = Visibility.Visible;
            }
        }

        public void SetButtonTexts(string[] buttonNames)
        {
            this.buttonTexts = buttonNames;
            ButtonsGridPlaceholderElement.Children.Clear();
            ButtonsGridPlaceholderElement.ColumnDefinitions.Clear();
            // Each button gets its own star-sized column, so n buttons split the width evenly. An
            // empty array leaves no buttons, and buttonNames must not be null.
            for (int i = 0; i < buttonNames.Length; i++)
            {
                ButtonsGridPlaceholderElement.ColumnDefinitions.Add(new ColumnDefinition()
                {
                    Width = new GridLength(1, GridUnitType.Star),                
                });
                NinePatchButton button = CreateButton(buttonTexts[i]);
                button.Pressed += ButtonPressed;
                
                Grid.SetColumn(button, i);
                
                ButtonsGridPlaceholderElement.Children.Add(button);
            }
        }
    }
}
