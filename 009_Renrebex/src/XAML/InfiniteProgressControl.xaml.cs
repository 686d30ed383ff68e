/*
 * A modal busy overlay that blocks back navigation while shown. ShowAsync marks it visible, shows
 * it as a modal through NavigationManager, hooks the back button and starts a 300 ms fade-in.
 * HideAsync optionally waits, fades out over 300 ms, waits for that fade, then removes the modal
 * and unhooks the back button. The isVisible and isHiding flags make repeated Show or Hide calls
 * do nothing. Show and Hide are fire-and-forget wrappers over these tasks.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;

using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

using Renrebex.Navigation;
using Renrebex.UI.Animations;

namespace Renrebex.XAML {
    public sealed partial class InfiniteProgressControl : UserControl {
        private bool isVisible = false;

        /// <summary>
        /// Set while a hide is delaying or fading out, so a second hide returns at once.
        /// </summary>
        private bool isHiding = false;

        public InfiniteProgressControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Subscribed only while visible: cancels the default back handling, then terminates the
        /// application.
        /// </summary>
        private void PreventBackButtonClicks(ref bool cancel) {
            cancel = true;
            NavigationManager.TerminateApplication();
        }

        public async void Show() {
            await ShowAsync();
        }

        /// <summary>
        /// async void, so the caller cannot await the removal and gets control back at the first
        /// await inside HideAsync.
        /// </summary>
        public async void Hide(int delayInMiliseconds = 0) {
            await HideAsync(delayInMiliseconds);
        }

        public async Task ShowAsync() {
            if (isVisible) {
                return;
            }
            isVisible = true;
            NavigationManager.ShowAsModal(this);
            NavigationManager.BackPressed += PreventBackButtonClicks;
            AnimationHelper.CreateOpacityAnimation(this, 0, 1, 300, EasingFunction.SineEaseIn, true);
        }

        public async Task HideAsync(int delayInMiliseconds = 0) {
            if (!isVisible || isHiding) {
                return;
            }
            // Cleared only once the control is removed, so a Show during the delay or fade is ignored and leaves
            // nothing visible.
            isHiding = true;
            if (delayInMiliseconds > 0) {
                await Task.Delay(delayInMiliseconds);
            }

            AnimationHelper.CreateOpacityAnimation(this, 1, 0, 300, EasingFunction.SineEaseIn, true);
            // Waits the same 300 ms as the fade so the control is removed only once it is fully
            // transparent.
            await Task.Delay(300);
            NavigationManager.HideModalUserControl(this, false);
            // Unhooked after removal so the back button works normally again.
            NavigationManager.BackPressed -= PreventBackButtonClicks;
            isVisible = false;
            isHiding = false;
        }
    }
}
