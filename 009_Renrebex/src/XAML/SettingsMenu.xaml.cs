/*
 * Builds a settings panel at run time from a shared static list of setting entries, adding
 * controls only for entries marked active. The constructor fills XAML-declared group panels
 * through CreateSettingsMenu, which looks up each known property in AvailableSettings and hands it
 * to small builder helpers that create checkboxes, tappable text buttons, combo boxes and text
 * blocks styled from the control's resources. Other code is expected to call SetActive before a
 * menu is constructed, because activity is read only while the controls are built. The development
 * section, with the language picker, build info and device UID, is shown only when the devel or
 * prod build flag is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using Renrebex.WinUtils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

namespace Renrebex.XAML
{
    public sealed partial class SettingsMenu : UserControl, ISimplePopup
    {
        /// <summary>
        /// Order matters: the language combo box shows these strings in this order, and its
        /// selected index is mapped back through this array, so index 0 must stay "auto", which
        /// clears the override.
        /// </summary>
        public static string[] SupportedLanguages = new[] { "auto", "en-US", "de", "es", "ar", "fr", "it", "ja", "ko", "pt-BR", "pt", "ru", "tr", "zh-Hans" };



        private static CultureInfo DefaultCultureInfo = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Static and shared by every SettingsMenu instance, so changes to Active or to stored
        /// combo indices persist between menus. CreateSettingsMenu uses Find, so for built-in
        /// properties only the first matching active entry counts; Custom and CustomDebug entries
        /// are gathered with FindAll.
        /// </summary>
        public static List<SettingsEntry> AvailableSettings = new List<SettingsEntry>()
        {
        new SettingsEntry(LocalizationManager.ChildmodeTitle,
        LocalizationManager.ChildmodeSummary,
        SettingsProperty.ChildMode, Group.Unspecified),
        new SettingsEntry(LocalizationManager.ViolenceTitle,
        LocalizationManager.GetString("ViolenceSummary"),
        SettingsProperty.Violence, Group.Unspecified),
        new SettingsEntry(LocalizationManager.NotificationsTitle,
        LocalizationManager.NotificationsDialog,
        SettingsProperty.PushNotifications, Group.Unspecified),
        new SettingsEntry(LocalizationManager.ListenTitle,
        LocalizationManager.ListenSummary,
        SettingsProperty.LongerListening, Group.Unspecified),
        new SettingsEntry(LocalizationManager.VideoGalleryPrefsTitle,
        LocalizationManager.VideoGalleryPrefsSummary,
        SettingsProperty.UserRecordedVideos, Group.Unspecified),
         new SettingsEntry(LocalizationManager.PreferencesDebugTitle,
        LocalizationManager.PreferencesDebugSummary,
        SettingsProperty.DebugMode, Group.Unspecified),
         new SettingsEntry("Show crash reports",
         "Show a crash report on restart after a crash?",
         SettingsProperty.StackTraceMode, Group.Unspecified),
         new SettingsEntry("Show all popups", "Show all popups when the app starts?",
            SettingsProperty.ShowDebugPopups, Group.Unspecified),
        new SettingsEntry("Memory label", "Is memory label visible?", SettingsProperty.MemoryLabel, Group.Unspecified),
        new SettingsEntry("Delete local settings", "Deletes all all local settings including grid, but it preserves selected language.", SettingsProperty.DeleteLocalSettings, Group.Unspecified)
        };

        /// <summary>
        /// Runs once, before the type is first used, so memory debugging starts at most once per
        /// process if the stored setting is on.
        /// </summary>
        static SettingsMenu()
        {
            if (TalkingFriendsApplicationSettings.IsMemoryLabel)
            {
                MemoryDebugLabel.StartMemoryDebugging();
            }
        }

        /// <summary>
        /// Flips Active on the first entry with this property; if the list has no such entry,
        /// nothing happens. It only affects menus built afterwards, since an open menu does not
        /// rebuild its controls.
        /// </summary>
        public static void SetActive(SettingsProperty property, bool isActive)
        {
            SettingsEntry entry = AvailableSettings.Find(elt => elt.Property == property);

            if (entry != null)
            {
                entry.Active = isActive;
            }
        }

        public SettingsMenu()
        {
            // Must run first: CreateSettingsMenu uses panels and style resources declared in the
            // XAML.
            InitializeComponent();

            // Mirrors the layout for right-to-left languages, such as "ar" in SupportedLanguages.
            this.FlowDirection = LocalizationManager.FlowDirection;
            CreateSettingsMenu();
            // Starts the fade in from opacity 0 as soon as the menu is created.
            this.TransitionIn();
        }

        private bool buttonPressed = false;
        public event EventHandler Finished;

        /// <summary>
        /// Raises Finished with null event args; with no subscribers the tap does nothing.
        /// </summary>
        private void BackButtonTapped(object sender, object args)
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        private void TransitionIn()
        {
            AnimationHelper.CreateOpacityAnimation(
               this, 0, 1f, 300, EasingFunction.SineEaseInOut, true);
        }

        /// <summary>
        /// Waits the same 300 ms as the animation, so an awaiting caller resumes once the fade has
        /// finished.
        /// </summary>
        private async Task<int> TransitionOut()
        {
            AnimationHelper.CreateOpacityAnimation(
                this, 1, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return 0;
        }



        /// <summary>
        /// Looks up every entry first, then builds sections in a fixed order. Each section title is
        /// added only when at least one of its entries is active, so an inactive feature leaves its
        /// group panel empty.
        /// </summary>
        private void CreateSettingsMenu()
        {

            SettingsTitle.Text = LocalizationManager.Settings;

            #region Getting settings 
            SettingsEntry violenceEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.Violence);
            SettingsEntry redirectionEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.LongerListening);
            SettingsEntry userRecordedVideosEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.UserRecordedVideos);
            SettingsEntry superstarToysEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.SuperstarToys);
            SettingsEntry notificationsEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.PushNotifications);
            SettingsEntry childModeEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.ChildMode);

            List<SettingsEntry> customEntries = AvailableSettings.FindAll(elt => elt.Active && elt.Property == SettingsProperty.Custom);

            SettingsEntry debugEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.DebugMode);
            SettingsEntry stackTraceEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.StackTraceMode);
            SettingsEntry showDebugPopupsEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.ShowDebugPopups);
            SettingsEntry memoryLabelEntry = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.MemoryLabel);
            List<SettingsEntry> customDebugEntries = AvailableSettings.FindAll(elt => elt.Active && elt.Property == SettingsProperty.CustomDebug);

            #endregion

            #region Child mode

            if (childModeEntry != null)
            {
                AddTitle(ChildModeGroup, LocalizationManager.ChildmodeTitle);
                AddCheckBox(ChildModeGroup, childModeEntry.Title, childModeEntry.Description, childModeEntry.Handler, childModeEntry.IsChecked);
            }
            #endregion

            #region Violence

            if (violenceEntry != null)
            {
                AddTitle(ViolenceGroup, LocalizationManager.ViolenceTitle);
                AddCheckBox(ViolenceGroup, violenceEntry.Title, violenceEntry.Description, violenceEntry.Handler, violenceEntry.IsChecked);
            }
            #endregion

            #region Notifications

            // Custom entries tagged for the Notifications group are placed here instead of in the
            // general settings section.
            var notificationCustomEntries = AvailableSettings.FindAll(elt => elt.Active && elt.Property == SettingsProperty.Custom && elt.Group == Group.Notifications);

            if (notificationsEntry != null || notificationCustomEntries.Count > 0)
            {
                AddTitle(NotificationsGroup, LocalizationManager.Notifications);

                foreach (var entry in notificationCustomEntries)
                {
                    // Removing them from customEntries stops the later settings loop from adding
                    // the same entries a second time.
                    customEntries.Remove(entry);
                    AddCustom(NotificationsGroup, entry);
                }

                if (notificationsEntry != null)
                {
                    AddCheckBox(NotificationsGroup, notificationsEntry.Title, notificationsEntry.Description, notificationsEntry.Handler, notificationsEntry.IsChecked);
                }
            }
            #endregion

            #region Settings 

            // The Settings title depends only on these three built-in entries; remaining custom
            // entries are still appended below even when no title was added.
            if (redirectionEntry != null || userRecordedVideosEntry != null || superstarToysEntry != null)
            {
                AddTitle(SettingsGroup, LocalizationManager.Settings);

                if (redirectionEntry != null)
                {
                    AddCheckBox(SettingsGroup, redirectionEntry.Title, redirectionEntry.Description, redirectionEntry.Handler, redirectionEntry.IsChecked);
                }
                if (userRecordedVideosEntry != null)
                {
                    AddCheckBox(SettingsGroup, userRecordedVideosEntry.Title, userRecordedVideosEntry.Description, userRecordedVideosEntry.Handler, userRecordedVideosEntry.IsChecked);
                }
                if (superstarToysEntry != null)
                {
                    AddCheckBox(SettingsGroup, superstarToysEntry.Title, superstarToysEntry.Description, superstarToysEntry.Handler, superstarToysEntry.IsChecked);
                }
            }

            if (customEntries != null && customEntries.Count > 0)
            {
                foreach (var entry in customEntries)
                {
                    AddCustom(SettingsGroup, entry);
                }
            }

            #endregion

            #region Debug


            // The language picker goes into the general settings panel, not the development panel.
            if (TalkingFriendsSettings.IsDevel || TalkingFriendsSettings.IsProd)
            {
                AddLanguageControl(SettingsGroup);
            }

            if (TalkingFriendsSettings.IsProd || TalkingFriendsSettings.IsDevel)
            {
                AddTitle(DebugGroup, "Development");

                if (customDebugEntries != null && customDebugEntries.Count > 0)
                {
                    foreach (var entry in customDebugEntries)
                    {
                        AddCustom(SettingsGroup, entry);
                    }
                }

                if (debugEntry != null)
                {
                    AddCheckBox(DebugGroup, debugEntry.Title, debugEntry.Description, debugEntry.Handler, debugEntry.IsChecked);
                }
                if (stackTraceEntry != null)
                {
                    AddCheckBox(DebugGroup, stackTraceEntry.Title, stackTraceEntry.Description, stackTraceEntry.Handler, stackTraceEntry.IsChecked);
                }
                if (showDebugPopupsEntry != null)
                {
                    AddCheckBox(DebugGroup, showDebugPopupsEntry.Title, showDebugPopupsEntry.Description, showDebugPopupsEntry.Handler, showDebugPopupsEntry.IsChecked);
                }

                // Rendered as a tappable text button, not a checkbox, because it runs an action
                // rather than toggling a value.
                SettingsEntry deleteLocalSettings = AvailableSettings.Find(elt => elt.Active && elt.Property == SettingsProperty.DeleteLocalSettings);
                if (deleteLocalSettings != null)
                {
                    AddButton(DebugGroup, deleteLocalSettings.Title, deleteLocalSettings.Description, deleteLocalSettings.Handler);
                }

                // Not awaited, so the build info block is appended whenever the file read
                // completes, which can be after the UID box below.
                AddDebugInfo();

                AddUIDTextBox(DebugGroup);
            }
            #endregion
        }

        /// <summary>
        /// Chooses a control by ElementType. For other types, the entry builds its own controls via
        /// AddToPanel; an entry of any other class falls through and adds nothing.
        /// </summary>
        private void AddCustom(Panel parent, SettingsEntry entry)
        {
            switch (entry.ElementType)
            {
                case ElementType.Button:
                    AddButton(parent, entry.Title, entry.Description, entry.Handler);
                    break;
                case ElementType.Checkbox:
                    AddCheckBox(parent, entry.Title, entry.Description, entry.Handler, entry.IsChecked);
                    break;
                case ElementType.Combobox:
                    AddComboBox(parent, entry, entry.Title, entry.Handler, entry.StringArray);
                    break;
                default:
                    {
                        // The checkbox-with-time-picker case is tested first and needs the menu's
                        // checkbox and description styles passed in before it adds itself to the
                        // panel.
                        if (entry is CheckboxWithTimePickerSettingsEntry)
                        {
                            CheckboxWithTimePickerSettingsEntry entryCheckbox =
                                entry as CheckboxWithTimePickerSettingsEntry;
                            entryCheckbox.SetStyles(
                                (Style) this.Resources["SettingsItemCheckbox"],
                                (Style) this.Resources["SettingsItemDescription"]);
                            entryCheckbox.AddToPanel(parent);
                        }
                        else if (entry is TimePickerSettingsEntry)
                        {
                            TimePickerSettingsEntry entryCheckbox = entry as TimePickerSettingsEntry;
                            entryCheckbox.AddToPanel(parent);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the stored override to a list position. For example, an override of "fr" gives
        /// index 5; null gives 0 ("auto"); a value not in the list gives -1, which AddListView
        /// clamps to 0.
        /// </summary>
        private void AddLanguageControl(StackPanel SettingsGroup)
        {
            ComboBox comboBox = null;

            int index =
              TalkingFriendsApplicationSettings.LanguageOverride != null ?
                System.Array.IndexOf(SupportedLanguages, TalkingFriendsApplicationSettings.LanguageOverride) :
                0;
            // The lambda reads comboBox, which is assigned only after AddListView returns; this
            // works because the handler runs later, on DropDownClosed.
            comboBox = AddListView(SettingsGroup, "Language", SettingsMenu.SupportedLanguages, (s, e) =>
            {
                string language = comboBox.SelectedItem as string;
                // An empty selection or "auto" clears the override so the default language is
                // used; any other choice is stored, and then ApplyLanguage is called in both
                // cases.
                if (language == null || language.Length == 0 || language == "auto")
                {
                    TalkingFriendsApplicationSettings.LanguageOverride = null;
                }
                else
                {
                    TalkingFriendsApplicationSettings.LanguageOverride = language;
                }
                TalkingFriendsApplicationSettings.ApplyLanguage();

            }, index);
        }

        /// <summary>
        /// Tries each packaged location in turn and shows the first file that reads successfully.
        /// Any exception is swallowed so the next path is tried; if every path fails, no debug info
        /// is shown.
        /// </summary>
        private async void AddDebugInfo()
        {
            var locations = new string[] { "ms-appx:///Assets/build_info.txt", "ms-appx:///build_info.txt" };
            for (int i = 0; i < locations.Length; ++i)
            {
                try
                {
                    var stream = await FileUtils.GetFileStreamAsync(new Uri(locations[i]));
                    var infoText = new StreamReader(stream).ReadToEnd();
                    AddTextBox(this.DebugGroup, "Debug info", infoText);
                    break;
                } catch {}
            }
        }

        /// <summary>
        /// Saves the chosen index on the entry before calling the handler, so the new value is on
        /// the entry when the handler runs; the handler receives two fresh EventArgs rather than
        /// the combo box.
        /// </summary>
        private void AddComboBox(Panel parent, SettingsEntry entry, string comboboxTitle, Action<object, object> handler, string[] stringArray)
        {
            ComboBox comboBox = null;
            comboBox = AddListView(parent, comboboxTitle, stringArray, (s, e) =>
            {
                entry.SelectedIndexComboBox = comboBox.SelectedIndex;
                // Like the language picker, this fires when the drop-down closes, so closing it
                // without a change still calls the handler.
                handler(new EventArgs(), new EventArgs());
            }, entry.SelectedIndexComboBox);
        }

        /// <summary>
        /// Builds a two-row grid with the title in row 0 (the default) and the combo box in row 1,
        /// then appends it to parent.
        /// </summary>
        private ComboBox AddListView(Panel parent, string titleText, string[] listOptions, Action<object, object> handler, int selectedIndex)
        {
            // A negative index, such as -1 from a failed IndexOf, is clamped so the first option
            // is selected.
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }
            Grid comboGrid = new Grid();
            comboGrid.RowDefinitions.Add(new RowDefinition());
            comboGrid.RowDefinitions.Add(new RowDefinition());

            var title = new TextBlock() { Style = (Style)this.Resources["SettingsGroupTitleText"], Text = titleText };
            comboGrid.Children.Add(title);

            ComboBox comboBox = new ComboBox()
            {
                HorizontalAlignment = HorizontalAlignment.Left
            };
            Grid.SetRow(comboBox, 1);

            for (int i = 0; i < listOptions.Length; i++)
            {
                comboBox.Items.Add(listOptions[i]);
            }
            comboBox.SelectedIndex = selectedIndex;
            // The handler is attached after SelectedIndex is set, so the initial selection does
            // not trigger it.
            comboBox.DropDownClosed += new EventHandler<object>(handler);

            comboGrid.Children.Add(comboBox);
            parent.Children.Add(comboGrid);

            return comboBox;
        }
        /// <summary>
        /// The handler is attached to Tapped rather than to a checked-state change, so it receives
        /// the tap event args; the initial state comes from the entry's IsChecked.
        /// </summary>
        private CheckBox AddCheckBox(Panel parent, string checkboxText, string description, Action<object, object> handler, bool isChecked)
        {
            var checkBox = new CheckBox() { IsChecked = isChecked, Content = checkboxText, Style = (Style)this.Resources["SettingsItemCheckbox"] };
            checkBox.Tapped += new TappedEventHandler(handler.Invoke);
            parent.Children.Add(checkBox);
            AddDescription(parent, description);
            return checkBox;
        }

        /// <summary>
        /// A StackPanel of two text blocks acts as the button: a tap anywhere on the title or
        /// description invokes the handler.
        /// </summary>
        private StackPanel AddButton(Panel parent, string title, string description, Action<object, object> handler)
        {
            var buttonStackPanel = new StackPanel();
            parent.Children.Add(buttonStackPanel);
            buttonStackPanel.Tapped += new TappedEventHandler(handler.Invoke);
            buttonStackPanel.Children.Add(new TextBlock() { Style = (Style)this.Resources["SettingsItemButtonText"], Text = title });
            buttonStackPanel.Children.Add(new TextBlock() { Style = (Style)this.Resources["SettingsItemDescription"], Text = description });

            return buttonStackPanel;
        }
        /// <summary>
        /// Adds unstyled plain text.
        /// </summary>
        private TextBlock AddTextBox(Panel parent, string text)
        {
            var textBox = new TextBlock() { Text = text };
            parent.Children.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Same layout as AddButton but without a tap handler, for read-only title and body text
        /// such as the build info.
        /// </summary>
        private StackPanel AddTextBox(Panel parent, string title, string description)
        {
            var textboxStackPanel = new StackPanel();
            parent.Children.Add(textboxStackPanel);
            textboxStackPanel.Children.Add(new TextBlock() { Style = (Style)this.Resources["SettingsItemButtonText"], Text = title });
            textboxStackPanel.Children.Add(new TextBlock() { Style = (Style)this.Resources["SettingsItemDescription"], Text = description });

            return textboxStackPanel;
        }

        /// <summary>
        /// Uses an editable TextBox rather than a TextBlock so the UID can be selected and copied.
        /// </summary>
        private StackPanel AddUIDTextBox(Panel parent)
        {
            var textboxStackPanel = new StackPanel();
            parent.Children.Add(textboxStackPanel);
            textboxStackPanel.Children.Add(new TextBlock() { Style = (Style)this.Resources["SettingsItemButtonText"], Text = "UID" });

            var tb = new TextBox()
            {
                Text = DeviceManager.Current.UID
            };

            // Selecting all on focus lets one tap highlight the whole UID for copying.
            tb.GotFocus += (sender, e) => tb.SelectAll();

            textboxStackPanel.Children.Add(tb);
            return textboxStackPanel;
        }

        /// <summary>
        /// Uses the group-title style, the same style used for combo box titles.
        /// </summary>
        private TextBlock AddTitle(Panel parent, string title)
        {
            var titleText = new TextBlock() { Style = (Style)this.Resources["SettingsGroupTitleText"], Text = title };
            parent.Children.Add(titleText);

            return titleText;
        }
        /// <summary>
        /// Called by AddCheckBox to place the description directly below the checkbox in the same
        /// parent.
        /// </summary>
        private TextBlock AddDescription(Panel parent, string description)
        {
            var descriptionText = new TextBlock() { Text = description, Style = (Style)this.Resources["SettingsItemDescription"] };
            parent.Children.Add(descriptionText);

            return descriptionText;
        }

        /// <summary>
        /// Part of the popup contract: fades in from opacity 0 and completes after the 300 ms
        /// animation. The constructor has already run a fade-in, so this repeats it from fully
        /// transparent.
        /// </summary>
        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(
               this, 0, 1f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }
        /// <summary>
        /// Fades to transparent and completes after 300 ms; the control stays in the visual tree,
        /// so the caller removes it.
        /// </summary>
        public async Task<bool> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation(
                this, 1, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }
    }
}
