using System;
using System.Threading.Tasks;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Renrebex.XAML
{
    public sealed partial class WebPage : UserControl, ISimplePopup
    {
        /// <summary>
        /// Raised with null arguments when the close button is pressed; the owner decides how to
        /// dismiss the popup.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Title and Uri pass straight through to the text block and the web view, with no state
        /// kept in this control.
        /// </summary>
        public String Title
        {
            get { return TitleElement.Text; }
            set { TitleElement.Text = value; }
        }

        public Uri Uri
        {
            get { return WebViewElement.Source; }
            set { WebViewElement.Source = value; }
        }
            
        /// <summary>
        /// Theme assets are applied before localization, and the localization step also fills the
        /// placeholder title.
        /// </summary>
        public WebPage()
        {
            InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
        }
            
        private void ApplyStyles()
        {
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(BackgroundImage, UITheme.DefaultFullScreenDialogBackgroundUri);
            // The menu title colour is used when the theme defines one; otherwise the general
            // title colour applies.
            UITheme.AssignForegroundColor(TitleElement, (UITheme.DefaultMenuTitleTextColor != null) ? UITheme.DefaultMenuTitleTextColor : UITheme.DefaultTitleTextColor);
        }
            
        private void LocalizeComponent()
        {
            // This placeholder stays until the owner sets Title.
            TitleElement.Text = "[Popup]";
            WarningElement.Text = LocalizationManager.NoInternetConnection;
        }
            
        private void CloseButtonPressed(Object sender, Object args)
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }
            
        public async Task<Boolean> ShowAsync()
        {
            // Fade in.
            AnimationHelper.CreateOpacityAnimation(this, 0f, 1f, 300, EasingFunction.SineEaseInOut, true);
            // Waiting the same 300 ms as the animation makes the task complete only once the fade
            // has finished.
            await Task.Delay(300);
            return true;
        }

        public async Task<Boolean> HideAsync()
        {
            // Fade out.
            AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }

    }
}
