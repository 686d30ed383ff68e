// Stand-in for Windows.UI.ViewManagement.StatusBar, the Windows Phone 8.1 system tray, which the
// Windows 10 SDK projection does not hold. There is no system tray here: the bar only remembers
// whether it was hidden.
using System;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.UI.ViewManagement
{
    public sealed class StatusBar
    {
        private static readonly StatusBar Current = new StatusBar();

        private StatusBar()
        {
        }

        public static StatusBar GetForCurrentView()
        {
            return Current;
        }

        public bool IsVisible { get; private set; } = true;

        public IAsyncAction HideAsync()
        {
            IsVisible = false;
            return Task.CompletedTask.AsAsyncAction();
        }
    }
}
