// Stand-in for Windows.Phone.ApplicationModel (ApplicationProfile, ApplicationProfileModes), the
// Windows Phone 8.1 Kid's Corner profile, which the Windows 10 SDK projection does not hold. This
// machine has no Kid's Corner, so the app always runs in the default profile.
using System;

namespace Windows.Phone.ApplicationModel
{
    [Flags]
    public enum ApplicationProfileModes
    {
        Default = 0,
        Alternate = 1
    }

    public static class ApplicationProfile
    {
        public static ApplicationProfileModes Modes
        {
            get { return ApplicationProfileModes.Default; }
        }
    }
}
