/*
 * Displays a dialog with an optional title and message and a row of buttons, then reports which
 * button was pressed. The static ShowAsync builds an instance, fills in its text and buttons,
 * awaits ShowAsPopupAsync and returns PressedButtonIndex. ButtonPressed records the first click
 * and raises Finished. The instance ShowAsync and HideAsync only fade the background in or out
 * over 300 ms. Exactly two buttons go left and right in a grid, and any other count is stacked.
 */
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Core;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Renrebex.XAML
{
    public sealed partial class SystemDialog : UserControl, ISimplePopup
    {
        public event EventHandler Finished;

        string[] buttonTexts;

        /// <summary>
        /// Stays -1 until a button is clicked, so callers get -1 if the dialog closes without a
        /// press.
        /// </summary>
        int pressedButtonIndex = -1;
        public string Title
        {
            get
            {
                return this.TitleElement.Text;
            }
            set
            {
                // Null becomes empty text, and only a non-empty value makes the element visible. A
                // later empty value leaves it visible.
                this.TitleElement.Text = (value != null) ? value : "";
                if (value != null && value.Length != 0)
                {
                    this.TitleElement.Visibility = Visibility.Visible;
                }
            }
        }

        public string Message
        {
            get
            {
                return this.MessageElement.Text;
            }
            set
            {
                this.MessageElement.Text = (value != null) ? value : "";
                if (value != null && value.Length != 0)
                {
                    this.MessageElement.Visibility = Visibility.Visible;
                }
            }
        }

        public int PressedButtonIndex
        {
            get { return this.pressedButtonIndex;}
        }

        public SystemDialog()
        {
            InitializeComponent();

            // Uses the localization's flow direction so right-to-left languages lay out correctly.
            // Both elements start collapsed until given text.
            this.TitleElement.FlowDirection = this.MessageElement.FlowDirection = LocalizationManager.FlowDirection;
            this.TitleElement.Visibility = this.MessageElement.Visibility = Visibility.Collapsed;
        }

        void ButtonPressed(object sender, object args)
        {
            // Only the first click counts, so Finished is raised at most once.
            if (this.pressedButtonIndex >= 0) return;
            // Matches the clicked button's label against buttonTexts. With labels {"OK","OK"},
            // clicking the right one still gives 0, the first match.
            pressedButtonIndex = Array.IndexOf(buttonTexts, (sender as Button).Content);
          
            if (Finished != null)
            {
                Finished.Invoke(this, null);
            }
        }

        public static async Task<int> ShowAsync(string title, string message, params string[] buttons)
        {
            SystemDialog sd = new SystemDialog();
            sd.Title = title;
            sd.Message = message;
            sd.SetButtonTexts(buttons);
            await sd.ShowAsPopupAsync(0, true);
            // The index is -1 if no button was pressed.
            return sd.PressedButtonIndex;
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 0f, 1f, 300, EasingFunction.SineEaseInOut, beginImediately: true);

            await Task.Delay(300);

            return true;
        }

        public async Task<bool> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 1f, 0f, 300, EasingFunction.SineEaseInOut, beginImediately: true);

            await Task.Delay(300);

            return true;
        }

        public void SetButtonTexts(string[] buttonNames)
        {
            buttonTexts = buttonNames;
            // Both placeholders are cleared, so calling this again replaces the old buttons rather
            // than adding to them.
            ButtonsGridPlaceholderElement.Children.Clear();
            ButtonsStackPanelPlaceholderElement.Children.Clear();
            // Exactly two labels use the grid layout. One, three or more labels go into the stack
            // panel, and zero labels create no buttons.
            if (buttonTexts.Length == 2)
            {
                Button button = new Button();
                button.Style = Resources["DisableTextScaleFactor"] as Style;
                button.Content = buttonTexts[0];
                button.HorizontalAlignment = Windows.UI.Xaml.HorizontalAlignment.Left;
                button.Click += ButtonPressed;

                ButtonsGridPlaceholderElement.Children.Add(button);

                button = new Button();
                button.Style = Resources["DisableTextScaleFactor"] as Style;
                button.Content = buttonTexts[1];
                button.HorizontalAlignment = Windows.UI.Xaml.HorizontalAlignment.Right;
                button.Click += ButtonPressed;
                // The second button goes into grid column 1, so the pair sits on opposite sides.
                Grid.SetColumn(button, 1);
                ButtonsGridPlaceholderElement.Children.Add(button);
            }
            else
            {
                for (int index = 0; index < buttonNames.Length; ++index)
                {

                    Button button = new Button();
                    button.Style = Resources["DisableTextScaleFactor"] as Style;
                    button.HorizontalAlignment = Windows.UI.Xaml.HorizontalAlignment.Left;
                    button.Content = buttonTexts[index];
                    button.Click += ButtonPressed;

                    ButtonsStackPanelPlaceholderElement.Children.Add(button);

                }
            }
        }
    }
}
