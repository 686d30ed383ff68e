// Stand-in for Windows.Phone.UI.Input (HardwareButtons, BackPressedEventArgs), the Windows Phone 8.1
// hardware Back button, which the Windows 10 SDK projection does not hold. There is no Back button
// here, so nothing raises BackPressed; subscribers are kept as on the phone.
using System;

namespace Windows.Phone.UI.Input
{
    public sealed class BackPressedEventArgs
    {
        /// <summary>
        /// Set by a handler that deals with the press itself, so the system does not close the app.
        /// </summary>
        public bool Handled { get; set; }
    }

    public static class HardwareButtons
    {
        public static event EventHandler<BackPressedEventArgs> BackPressed;
    }
}
