/*
 * Renders one wardrobe list row with a title, an icon and a buttons control, and forwards taps on
 * the row to the UI state manager. The constructor sets the width, text direction and styling.
 * Init must run before taps can be forwarded, because it stores the state manager and action, sets
 * the default icon and hides the debug buttons. UpdateView then binds an item. It reloads the icon
 * only when the item's icon URL changes, and it adjusts the arrow, font and background depending
 * on whether the item is a category, the layout flag and the selection.
 */
using Renrebex.UI.State;
using System;
using Renrebex.UI.Themes;
using Windows.UI.Xaml.Controls;
using Renrebex.Utils;
using Renrebex.UI;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml.Media;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Windows.UI.Xaml;
using Renrebex.TalkingFriends.Localization;
using Windows.UI.Xaml.Shapes;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeItemView : UserControl
    {
        UiStateManager stateManager;
        UiAction fireAction;

        /// <summary>
        /// Created once and shared by every instance. It is shown before any item icon is loaded,
        /// and again when building an item's URI or bitmap throws.
        /// </summary>
        static readonly BitmapImage defaultIconBitmap = new BitmapImage(CommonUtils.CreatePlatformUri("/Images/consumables/wardrobe_item_default_icon.jpg", "TalkingFriends"));

        IWardrobeItem wardrobeItem;

        public WardrobeItemView(double unscaledWidth = 540)
        {
            this.InitializeComponent();
            this.ApplyStyles();

            this.mainGrid.Width = unscaledWidth;

            // Text follows the localization direction and is aligned to its starting edge: right
            // for right-to-left, left otherwise.
            this.wardrobeItemText.FlowDirection = LocalizationManager.FlowDirection;
            if (this.wardrobeItemText.FlowDirection == FlowDirection.RightToLeft)
            {
                this.wardrobeItemText.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else
            {
                this.wardrobeItemText.HorizontalAlignment = HorizontalAlignment.Left;
            }

            this.wardrobeItemIconProgressBar.Visibility = Visibility.Collapsed;
            // The progress bar brush is turned white only if this control's resources define that
            // key as a SolidColorBrush; otherwise nothing changes.
            if (this.Resources.ContainsKey("ProgressBarIndeterminateForegroundThemeBrush"))
            {
                var progressBar = this.Resources["ProgressBarIndeterminateForegroundThemeBrush"] as SolidColorBrush;
                if (progressBar != null)
                {
                    progressBar.Color = Colors.White;
                }
            }
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(this.backgroundImage, UITheme.WardrobeItemBackgroundUri);
            UITheme.AssignSource(this.wardrobeItemArrow, UITheme.WardrobeCategoryItemArrowUri);
        }

        public IWardrobeItem WardrobeItem
        {
            get
            {
                return wardrobeItem;
            }
        }

        public String Text
        {
            get
            {
                return this.wardrobeItemText.Text;
            }
            set
            {
                this.wardrobeItemText.Text = value;
            }
        }

        int debugInfo;
        public int DebugInfo
        {
            get
            {
                return debugInfo;
            }
            set
            {
                debugInfo = value;
                // Values 1 to 4 show the buttons in compact layout with the Buy, Download,
                // SelectOff and SelectOn modes respectively. Any other value, including the 0 set
                // by Init, collapses them.
                switch (value)
                {
                    case 1:
                        buttonsControl.Visibility = Visibility.Visible;
                        buttonsControl.LayoutMode = WardrobeItemButtonsControl.LayoutModeType.Compact;
                        buttonsControl.ButtonMode = WardrobeItemButtonsControl.ButtonModeType.Buy;
                        break;
                    case 2:
                        buttonsControl.Visibility = Visibility.Visible;
                        buttonsControl.LayoutMode = WardrobeItemButtonsControl.LayoutModeType.Compact;
                        buttonsControl.ButtonMode = WardrobeItemButtonsControl.ButtonModeType.Download;
                        break;
                    case 3:
                        buttonsControl.Visibility = Visibility.Visible;
                        buttonsControl.LayoutMode = WardrobeItemButtonsControl.LayoutModeType.Compact;
                        buttonsControl.ButtonMode = WardrobeItemButtonsControl.ButtonModeType.SelectOff;
                        break;
                    case 4:
                        buttonsControl.Visibility = Visibility.Visible;
                        buttonsControl.LayoutMode = WardrobeItemButtonsControl.LayoutModeType.Compact;
                        buttonsControl.ButtonMode = WardrobeItemButtonsControl.ButtonModeType.SelectOn;
                        break;
                    default:
                        buttonsControl.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        private readonly bool layoutXlarge;

        bool init;
        public void Init(UiStateManager stateManager, UiAction fireAction)
        {
            // Later calls return at once, so the first state manager and action are kept.
            if (init)
            {
                return;
            }
            init = true;

            this.stateManager = stateManager;
            this.fireAction = fireAction;
            this.buttonsControl.StateManager = stateManager;
            this.buttonsControl.DarkTheme = true;

            SetDefaultIcon();

            DebugInfo = 0;
        }

        private void OnPressed(object sender, object e)
        {
            // A disabled row ignores presses and fires no action.
            if (!IsEnabled)
            {
                return;
            }

            stateManager.FireAction(fireAction, wardrobeItem);
        }

        public void UpdateView(IWardrobeItem wardrobeItem, bool isSelected = false)
        {
            this.wardrobeItem = wardrobeItem;
            this.wardrobeItemText.Text = wardrobeItem.Title;
            UpdateIcon();

            // A category title gets font size 31 and spans two grid rows.
            if (wardrobeItem is WardrobeCategoryItem)
            {
                wardrobeItemText.FontSize = 31;
                Grid.SetRowSpan(wardrobeItemText, 2);
            }

            // The arrow shows for category items, or whenever layoutXlarge is false. Otherwise the
            // arrow is hidden, the background is swapped for the blank category image and the text
            // gets a right margin of 20.
            if (!layoutXlarge || wardrobeItem is WardrobeCategoryItem)
            {
                this.wardrobeItemArrow.Visibility = Visibility.Visible;
            }
            else
            {
                this.wardrobeItemArrow.Visibility = Visibility.Collapsed;
                this.backgroundImage.Source = CommonUtils.CreatePlatformUri("/Images/consumables/wardrobe_category_blank_bg.png", "TalkingFriends");
                this.wardrobeItemText.Margin = new Thickness(0, 0, 20, 0);
            }


            // Selection hides the arrow even if the branch above showed it.
            if (isSelected)
            {
                this.wardrobeItemArrow.Visibility = Visibility.Collapsed;
            }

            this.buttonsControl.SetShowOnOffButtonOnly(true, false);
            this.buttonsControl.UpdateView(wardrobeItem);
        }

        private void SetDefaultIcon()
        {
            this.wardrobeItemIconSource.ImageSource = defaultIconBitmap;
        }

        String iconUrl;

        private void UpdateIcon()
        {
            // The new URL is stored before the comparison. Rebinding an item with the same URL, or
            // a null URL while none is stored, keeps the current image.
            var prevIconUrl = iconUrl;
            iconUrl = wardrobeItem.IconUrl;

            if (iconUrl == prevIconUrl)
            {
                return;
            }

            try
            {
                // The icon path is resolved under the app's local data folder. Since iconUrl is
                // already updated, a URL that threw here is not retried until a different URL
                // comes in between.
                var csu = new Uri("ms-appdata:///local/" + iconUrl);
                wardrobeItemIconSource.ImageSource = new BitmapImage(csu);
            }
            catch (Exception)
            {
                SetDefaultIcon();
            }
        }
    }
}
