/*
 * Shows a news page in a web view as a popup. Setting NewsUri loads that page; any later
 * navigation to a different URI is cancelled, stored in ClickedUri, and raises Finished, as does
 * the close button. ShowAsync and HideAsync fade the control in or out over 300 ms.
 */
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;

namespace Renrebex.XAML
{
    public sealed partial class NewsControl : UserControl, ISimplePopup
    {
        /// <summary>
        /// Stays null until a navigation away from NewsUri is caught; pressing close does not
        /// change it.
        /// </summary>
        private Uri clickedUri;
        public Uri ClickedUri
        {
            get { return clickedUri; }
        }

        private Uri newsUri;
        public Uri NewsUri
        {
            set
            {
                this.newsUri = value;
                // Assigning Source starts navigation, so NavigationStarting fires with this same
                // URI and is let through.
                this.webviewElement.Source = value;
            }
            get
            {
                return newsUri;
            }
        }

        private EventHandler finishedHandler;
        public event EventHandler Finished
        {
            // Lock-free add: combine with the current list and retry the compare-exchange until no
            // other thread replaced the field in between.
            add
            {
                EventHandler current = finishedHandler;
                EventHandler handler;
                do
                {
                    handler = current;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref finishedHandler, newHandler, handler);
                }
                while (current != handler);
            }
            // Same retry loop as add, removing the handler instead.
            remove
            {
                EventHandler current = finishedHandler;
                EventHandler handler;
                do
                {
                    handler = current;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref finishedHandler, newHandler, handler);
                }
                while (current != handler);
            }
        }

        public NewsControl()
        {
            this.InitializeComponent();
            this.webviewElement.NavigationStarting += webviewElement_NavigationStarting;
        }

        private void CloseButtonPressed(Object sender, PressedEventArgs e)
        {
            // Listeners get null event args and can read ClickedUri to tell a close from a link.
            if (finishedHandler != null)
                finishedHandler(this, null);
        }

        private void webviewElement_NavigationStarting(Windows.UI.Xaml.Controls.WebView sender, Windows.UI.Xaml.Controls.WebViewNavigationStartingEventArgs args)
        {
            // Uri equality lets the news page's own load continue; anything else, such as a
            // clicked link, is blocked below.
            if (args.Uri == this.NewsUri)
                return;

            args.Cancel = true;
            this.clickedUri = args.Uri;

            if (finishedHandler != null)
                finishedHandler(this, null);
        }

        public async Task<Boolean> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this, 0f, 1f, 300, EasingFunction.SineEaseInOut, true);
            // The wait matches the 300 ms animation, so the task completes after the fade; it
            // always returns true.
            await Task.Delay(300);
            return true;
        }

        public async Task<Boolean> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }
    }
}
