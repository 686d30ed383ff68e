/*
 * Keeps at most one memory overlay alive, held in a static field. StartMemoryDebugging creates it,
 * fills the text, shows it as a modal and starts a one-second timer that rewrites the text.
 * StopMemoryDebugging stops the timer, hides the modal and clears the field, so a later start
 * builds a fresh label. Calling either one when already in its state returns at once.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.Navigation;
using Renrebex.WinUtils;

namespace Renrebex.XAML
{
    /// <summary>
    /// Debug overlay showing the app's memory use against its limit, in MB, refreshed every
    /// second while memory debugging is on.
    /// </summary>
    public sealed partial class MemoryDebugLabel : UserControl
    {
        private static MemoryDebugLabel label;

        private readonly DispatcherTimer timer = new DispatcherTimer();

        public MemoryDebugLabel()
        {
            InitializeComponent();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (sender, e) => UpdateText();
        }

        private void UpdateText()
        {
            IDeviceManager deviceManager = DeviceManager.Current;
            // Example: a current use of 85 and a limit of 150 show as "85 / 150 MB".
            MemoryText.Text = deviceManager.AppCurrentMemoryUsage + " / " + deviceManager.AppTotalMemoryUsage + " MB";
        }

        public static void StartMemoryDebugging()
        {
            if (label != null)
            {
                return;
            }
            label = new MemoryDebugLabel();
            // Filled once before showing, so the text is not empty during the first second.
            label.UpdateText();
            NavigationManager.ShowAsModal(label);
            label.timer.Start();
        }

        public static void StopMemoryDebugging()
        {
            if (label == null)
            {
                return;
            }
            // The timer stops before the label is hidden, and the field is cleared last so Start
            // can run again.
            label.timer.Stop();
            NavigationManager.HideModalUserControl(label);
            label = null;
        }
    }
}
