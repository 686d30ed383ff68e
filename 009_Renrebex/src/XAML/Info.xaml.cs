/*
 * Builds the info popup: the constructor styles the fixed frame, then walks the shared static
 * AvailableItems list and turns each entry that is not ignored into a control picked by its entry
 * type. An entry becomes a themed button wired to its wrapped handler, a labelled child-mode
 * switch, an image, or a text block. The entries and their handlers are static, so every Info
 * instance shares them. ApplyStyles must run before CreateItems so the icon URIs are filled in
 * before the buttons read them. The close button raises Finished, and ShowAsync and HideAsync
 * animate the popup in and out.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.Core;
using Renrebex.FunNetworks.Grid;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

namespace Renrebex.XAML
{
    /// <summary>
    /// The info menu: one row per entry of AvailableItems that is not ignored, built when the menu
    /// is created. Buttons run their entry's handler.
    /// </summary>
    public sealed partial class Info : UserControl, ISimplePopup
    {
        /// <summary>
        /// The shop URL is read from GridManager each time the button is pressed, not when the
        /// entry is built.
        /// </summary>
        private static readonly InfoEntry storeEntry = new InfoEntry(InfoEntryType.Button, LocalizationManager.InfoWebButtonStore,
            null, (s, e) => OpenUrl(GridManager.Instance.InfoShopUrl));
        private static readonly InfoEntry websiteEntry = new InfoEntry(InfoEntryType.Button, LocalizationManager.InfoWebButtonWebsite,
            null, (s, e) => OpenUrl(GridManager.Instance.InfoWebsiteUrl));
        private static readonly InfoEntry removeAdsEntry = new InfoEntry(InfoEntryType.RemoveAds, LocalizationManager.NoAds);
        private static readonly InfoEntry howToPlayEntry = new InfoEntry(InfoEntryType.HowToPlayButton, LocalizationManager.InfoWebButtonHowToPlay,
            null, async (s, e) => await ShowHowToPlayAsync());

        /// <summary>
        /// Public and mutable: rows follow this list's order. Changing the list or an entry's
        /// Ignore flag affects only Info instances built afterwards, because each instance reads
        /// the list once in its constructor.
        /// </summary>
        public static List<InfoEntry> AvailableItems = new List<InfoEntry>()
        {
            storeEntry,
            websiteEntry,
            removeAdsEntry,
            howToPlayEntry,
            new InfoEntry(InfoEntryType.Button, LocalizationManager.Settings, null,
                async (s, e) => await new SettingsMenu().ShowAsPopupAsync(0, true)),
            new InfoEntry(InfoEntryType.ChildModeSwitch, LocalizationManager.ChildmodeTitle, null, ChildModeSwitchChanged),
            new InfoEntry(InfoEntryType.Rate, LocalizationManager.RateButton, null,
                async (s, e) => await RateDialogControl.ShowRateAsync())
        };

        /// <summary>
        /// Raised with null event args, only from the close button.
        /// </summary>
        public event EventHandler Finished;

        public Info()
        {
            InitializeComponent();
            ApplyStyles();
            CloseButton.Pressed += CloseButtonPressed;
            CreateItems();
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(BackgroundImage, UITheme.DefaultModalViewBackgroundUri);
            UITheme.AssignForegroundColor(TitleElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignFont(TitleElement, UITheme.PopupTitleFont);
            UITheme.AssignForegroundColor(FooterElement, UITheme.InfoFooterTextColor);

            // The theme's button images are set at start-up, after these entries were made.
            storeEntry.ImageUri = storeEntry.ImageUri ?? UITheme.InfoButtonStoreUri;
            websiteEntry.ImageUri = websiteEntry.ImageUri ?? UITheme.InfoButtonWebsiteUri;
            removeAdsEntry.ImageUri = removeAdsEntry.ImageUri ?? UITheme.InfoButtonRemoveAdsUri;
            howToPlayEntry.ImageUri = howToPlayEntry.ImageUri ?? UITheme.InfoButtonHowToPlayUri;

            // Takes the layout direction from the current language, so right-to-left languages
            // mirror the whole popup.
            this.FlowDirection = LocalizationManager.FlowDirection;
            TitleElement.Text = AppConfiguration.ApplicationName;
            FooterElement.Text = "\u00a9 " + AppConfiguration.InfoFooterYear + " " + AppConfiguration.ApplicationName;
        }

        private void CreateItems()
        {
            // One pass in list order: an entry with Ignore set adds nothing to ItemsPanel.
            foreach (InfoEntry entry in AvailableItems)
            {
                if (entry.Ignore)
                {
                    continue;
                }

                switch (entry.EntryType)
                {
                    // These four types look the same, a themed button with 5 px above and below.
                    // They differ only in text, optional icon and handler.
                    case InfoEntryType.Button:
                    case InfoEntryType.RemoveAds:
                    case InfoEntryType.Rate:
                    case InfoEntryType.HowToPlayButton:
                        var button = new NinePatchButton();
                        button.Text = entry.Text;
                        button.Margin = new Thickness(0, 5, 0, 5);
                        UITheme.AssignSource(button, UITheme.DefaultButtonBackgroundUri);
                        UITheme.AssignForegroundColor(button, UITheme.InfoBigButtonTextColor);
                        if (entry.ImageUri != null)
                        {
                            button.IconSource = new BitmapImage(entry.ImageUri);
                        }
                        // Presses go to WrappedHandler, not Handler. An entry without one still
                        // gets a button, but pressing it does nothing.
                        if (entry.WrappedHandler != null)
                        {
                            button.Pressed += entry.WrappedHandler;
                        }
                        ItemsPanel.Children.Add(button);
                        break;

                    case InfoEntryType.ChildModeSwitch:
                        var row = new StackPanel() { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 5, 0, 5) };
                        var label = new TextBlock() { Text = entry.Text, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 10, 0) };
                        UITheme.AssignForegroundColor(label, UITheme.DefaultTextColor);
                        // The switch starts from the stored child-mode setting, not from anything
                        // in the entry.
                        var childModeSwitch = new SwitchButton() { State = TalkingFriendsApplicationSettings.IsChildMode, VerticalAlignment = VerticalAlignment.Center };
                        // The handler is copied once here, so the lambda calls the delegate the
                        // entry held when the row was built.
                        var switchHandler = entry.Handler;
                        childModeSwitch.StateChanged += (s, e) => switchHandler(s, e);
                        row.Children.Add(label);
                        row.Children.Add(childModeSwitch);
                        ItemsPanel.Children.Add(row);
                        break;

                    case InfoEntryType.Image:
                        var image = new Image();
                        image.Stretch = Windows.UI.Xaml.Media.Stretch.Uniform;
                        UITheme.AssignSource(image, entry.ImageUri);
                        ItemsPanel.Children.Add(image);
                        break;

                    // Every other type, including Title and MoreInfo, becomes wrapping text. A
                    // null Text shows as empty, Title is semibold, and MoreInfo gets the link
                    // colour.
                    default:
                        var text = new TextBlock();
                        text.Text = entry.Text ?? "";
                        text.TextWrapping = TextWrapping.Wrap;
                        if (entry.EntryType == InfoEntryType.Title)
                        {
                            text.FontWeight = Windows.UI.Text.FontWeights.SemiBold;
                        }
                        UITheme.AssignForegroundColor(text, entry.EntryType == InfoEntryType.MoreInfo ? UITheme.InfoFooterLinksColor : UITheme.DefaultTextColor);
                        ItemsPanel.Children.Add(text);
                        break;
                }
            }
        }

        private static async void OpenUrl(string url)
        {
            // A null or empty URL launches nothing, so a button with no URL configured does
            // nothing when pressed.
            if (!String.IsNullOrEmpty(url))
            {
                await Launcher.LaunchUriAsync(new Uri(url, UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// The page shipped with the app, read by HowToPlayControl's list parser.
        /// </summary>
        private static async Task ShowHowToPlayAsync()
        {
            // Loads the page that ships with the app and waits until the popup is closed.
            var howToPlay = new HowToPlayControl();
            howToPlay.LoadFromHTMLUri(new Uri("ms-appx:///Assets/howtoplay.html"), false);
            await howToPlay.ShowAsPopupAsync(0, true);
        }

        /// <summary>
        /// Child mode is turned on only behind the child lock, as at start-up; it is turned off
        /// from ChildModeOff. The switch then shows the stored setting.
        /// </summary>
        private static async void ChildModeSwitchChanged(object sender, object args)
        {
            var target = (SwitchButton)sender;
            // True means the user has just switched it on. Switching off shows no lock and leaves
            // the setting as it is.
            if (target.State)
            {
                var childLockControl = new ChildLockControl();
                await childLockControl.ShowAsPopupAsync(0, true);
                // Any other lock result leaves child mode off.
                if (childLockControl.Result == ChildLockResult.Success)
                {
                    TalkingFriendsApplicationSettings.IsChildMode = true;
                }
            }
            // Puts the switch back in line with the stored setting. Example: the user switches on
            // and cancels the lock, so IsChildMode stays false and the switch flips back off. The
            // user switches off while child mode is on, so it flips back on.
            target.State = TalkingFriendsApplicationSettings.IsChildMode;
        }

        private void CloseButtonPressed(object sender, object args)
        {
            // Guards the case where nothing has subscribed.
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        public async Task<bool> ShowAsync()
        {
            // Starts the in-animation and returns true without waiting for it to finish.
            AnimationHelper.AnimatePopupIn(PopupBackground, PopupMain);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            // Unlike ShowAsync, this returns only after the out-animation has completed.
            await AnimationHelper.AnimatePopupOut(PopupBackground, PopupMain);
            return true;
        }
    }
}
