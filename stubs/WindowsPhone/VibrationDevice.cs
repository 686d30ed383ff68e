// Stand-in for Windows.Phone.Devices.Notification.VibrationDevice, the Windows Phone 8.1 vibration
// motor, which the Windows 10 SDK projection does not hold. There is no motor here: Vibrate checks
// the duration as the phone does (at most 5 seconds) and does nothing else.
using System;

namespace Windows.Phone.Devices.Notification
{
    public sealed class VibrationDevice
    {
        private static readonly TimeSpan MaxDuration = TimeSpan.FromSeconds(5);

        private VibrationDevice()
        {
        }

        public static VibrationDevice GetDefault()
        {
            return new VibrationDevice();
        }

        public void Vibrate(TimeSpan duration)
        {
            if (duration < TimeSpan.Zero || duration > MaxDuration)
                throw new ArgumentOutOfRangeException("duration");
        }
    }
}
