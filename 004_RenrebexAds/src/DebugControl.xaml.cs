/*
 * Implements an on-screen debug panel for an AdManager. It shows a scrolling, bindable log of
 * DebugMessage entries, lets the user pick which banner or interstitial provider the manager uses,
 * and exposes a Testing switch. The constructor binds the panel to a new DebugMessageList and
 * listens for the manager's initialization event, which disables the provider buttons whose
 * manager is missing. The two provider buttons fill one shared checkbox panel, and the
 * selectBannerProviders flag they set tells the OK handler which manager receives the chosen
 * names.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Renrebex.WinUtils.Utils;
using Windows.UI;
using Renrebex.Ads.Interstitials;
using Renrebex.Ads.Banners;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renrebex.Ads
{
    public sealed partial class DebugControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// True while the panel is slid down to its 25-pixel strip; Minimize flips it on each tap
        /// of gridMinimize.
        /// </summary>
        private bool minimized;

        private DebugMessageList debugMessageList;

        /// <summary>
        /// Raises PropertyChanged on assignment so bindings to this property pick up a replaced
        /// list; the setter is private and only the constructor uses it.
        /// </summary>
        public DebugMessageList DebugMessagesList
        {
            get
            {
                return debugMessageList;
            }
            private set
            {
                debugMessageList = value;
                NotifyPropertyChanged();
            }
        }

        private AdManager adManager;

        /// <summary>
        /// Set only by the toggle button handlers; while true, Log stops scrolling to the newest
        /// entry.
        /// </summary>
        public bool Testing
        {
            get;
            private set;
        }

        /// <summary>
        /// Records which provider list the shared checkbox panel shows: true after the banner
        /// button, false after the interstitial button. btnProvidersOk_Click reads it to pick the
        /// manager that gets the new list.
        /// </summary>
        private bool selectBannerProviders;

        /// <summary>
        /// Raised with the new Testing value each time the toggle button is checked or unchecked.
        /// </summary>
        public event EventHandler<bool> OnTestingToggle;

        public DebugControl(AdManager adManager)
        {
            InitializeComponent();

            gridMinimize.Tapped += gridMinimize_Tap;
            adManager.OnAdManagersInitialized += adManager_OnAdManagersInitialized;

            this.adManager = adManager;

            this.DebugMessagesList = new DebugMessageList();

            // Makes the message list the data context, so bindings declared without an explicit
            // source resolve against it.
            DataContext = DebugMessagesList;
        }

        /// <summary>
        /// Disables each provider button whose manager is still null once the managers are
        /// initialized, because both click handlers use their manager without a null check. The
        /// property reads and button updates run inside ThreadingExtensions.CallOnUI.
        /// </summary>
        void adManager_OnAdManagersInitialized()
        {
            ThreadingExtensions.CallOnUI(() =>
            {
                if (adManager.BannerManager == null)
                {
                    btnBannerProviders.IsEnabled = false;
                }
                if (adManager.InterstitialManager == null)
                {
                    btnInterstitialProviders.IsEnabled = false;
                }
            });
        }

        void gridMinimize_Tap(object sender, TappedRoutedEventArgs e)
        {
            Minimize();
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            Testing = true;
            if (OnTestingToggle != null)
            {
                OnTestingToggle(this, true);
            }
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            Testing = false;
            if (OnTestingToggle != null)
            {
                OnTestingToggle(this, false);
            }
        }

        /// <summary>
        /// Collapses the whole control, unlike Minimize, which only slides it down.
        /// </summary>
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void btnInterstitialProviders_Click(object sender, RoutedEventArgs e)
        {
            griProviders.Visibility = Visibility.Visible;

            // Removes checkboxes left from the previous opening, which may have listed the other
            // manager's providers.
            stpProviders.Children.Clear();

            foreach (Interstitial interstitial in adManager.InterstitialManager.AllProvidersData)
            {
                CheckBox cbx = new CheckBox();
                cbx.Content = interstitial.Name;
                // Pre-checks the box when its name appears in the manager's current ProviderList;
                // several boxes can start checked if that list holds several names.
                foreach (string provider in adManager.InterstitialManager.ProviderList)
                {
                    if (provider == interstitial.Name)
                    {
                        cbx.IsChecked = true;
                    }
                }
                // Attached after IsChecked is set, so the pre-checks above do not trigger the
                // one-box rule in cbx_Checked.
                cbx.Checked += cbx_Checked;
                stpProviders.Children.Add(cbx);
            }

            selectBannerProviders = false;
        }

        private void btnBannerProviders_Click(object sender, RoutedEventArgs e)
        {
            griProviders.Visibility = Visibility.Visible;

            stpProviders.Children.Clear();

            // Same steps as btnInterstitialProviders_Click, but reads the banner manager and marks
            // the panel as a banner selection.
            foreach (Banner banner in adManager.BannerManager.AllProvidersData)
            {
                CheckBox cbx = new CheckBox();
                cbx.Content = banner.Name;
                foreach (string provider in adManager.BannerManager.ProviderList)
                {
                    if (provider == banner.Name)
                    {
                        cbx.IsChecked = true;
                    }
                }
                cbx.Checked += cbx_Checked;
                stpProviders.Children.Add(cbx);
            }

            selectBannerProviders = true;
        }

        /// <summary>
        /// Keeps at most one box checked after a user check: checking any box unchecks every other
        /// box in the panel. Unchecking is not handled, so the user can end with none checked,
        /// which gives an empty provider list on OK.
        /// </summary>
        private void cbx_Checked(object sender, RoutedEventArgs e)
        {
            foreach (CheckBox cbx in stpProviders.Children)
            {
                if ((CheckBox)sender != cbx)
                {
                    cbx.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Builds the new provider list from the Content of every checked box, in panel order, and
        /// assigns it to the manager picked by selectBannerProviders, skipping a null manager; the
        /// panel closes in every case.
        /// </summary>
        private void btnProvidersOk_Click(object sender, RoutedEventArgs e)
        {
            List<string> providerList = new List<string>();
            foreach (CheckBox cbx in stpProviders.Children)
            {
                if (cbx.IsChecked == true)
                {
                    providerList.Add(cbx.Content as string);
                }
            }

            if (selectBannerProviders && adManager.BannerManager != null)
            {
                adManager.BannerManager.ProviderList = providerList;
            }
            if (!selectBannerProviders && adManager.InterstitialManager != null)
            {
                adManager.InterstitialManager.ProviderList = providerList;
            }
            griProviders.Visibility = Visibility.Collapsed;
        }

        private void btnProvidersCancel_Click(object sender, RoutedEventArgs e)
        {
            griProviders.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles between fully shown and slid down by LayoutRoot.ActualHeight - 25, leaving a
        /// 25-pixel strip on screen; for a 300-pixel root the offset is 275. The height is read on
        /// each minimize, so it follows the current layout.
        /// </summary>
        private void Minimize()
        {
            minimized = !minimized;
            if (minimized)
            {
                RootTransform.TranslateY = LayoutRoot.ActualHeight - 25;
            }
            else
            {
                RootTransform.TranslateY = 0;
            }
        }

        /// <summary>
        /// Appends through DebugMessageList.Add, which drops the oldest entry past 1000 items, so
        /// index Count - 1 is still the newest message; that entry is scrolled into view unless
        /// Testing is on.
        /// </summary>
        public void Log(string tag, string logMessage)
        {
            DebugMessagesList.Add(new DebugMessage(tag, logMessage));

            if (!Testing)
            {
                this.lbxLog.ScrollIntoView(DebugMessagesList[DebugMessagesList.Count - 1]);
            }
        }

        /// <summary>
        /// Same as the two-argument Log, but the message is drawn in the given color instead of
        /// white.
        /// </summary>
        public void Log(string tag, string logMessage, Color color)
        {
            DebugMessagesList.Add(new DebugMessage(tag, logMessage, color));

            if (!Testing)
            {
                this.lbxLog.ScrollIntoView(DebugMessagesList[DebugMessagesList.Count - 1]);
            }
        }

        // INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the DebugMessagesList setter
        /// raises a change for that name.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
