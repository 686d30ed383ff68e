/*
 * Vibrates the default vibration device for a duration clamped to 0–5000 ms, and does nothing when
 * no device is found; the device is looked up once, in a static field.
 */
using System;
using Windows.Phone.Devices.Notification;

namespace Renrebex.Utils
{
    public class VibrationController
    {
        static VibrationDevice vibrationDevice = VibrationDevice.GetDefault();

        public static void Vibrate(int milliseconds)
        {
            if (milliseconds < 0)
            {
                milliseconds = 0;
            }
            else if (milliseconds > 5000)
            {
                milliseconds = 5000;
            }
            
            TimeSpan timeSpan = TimeSpan.FromMilliseconds (milliseconds);
            if (vibrationDevice != null)
            {
                vibrationDevice.Vibrate(timeSpan);
            }
        }
    }
}
