/*
 * Turns the app's own orientation values into a WinRT DisplayOrientations flag set. That set then
 * becomes the display's auto-rotation preferences.
 */
using Windows.Graphics.Display;

namespace Renrebex.WinUtils.Utils
{
    public static class OrientationUtils
    {
        /// <summary>
        /// Lets the app rotate only to the given orientations.
        /// </summary>
        public static void ChangeOrientation(Orientation[] orientations)
        {
            // Starts with no flags, so an empty array stores None, which states no preference.
            DisplayOrientations preferences = DisplayOrientations.None;
            foreach (Orientation orientation in orientations)
            {
                // Each listed orientation adds its flag. Portrait and Landscape together give
                // Portrait | Landscape. A value listed twice changes nothing, and values outside
                // the four cases are skipped.
                switch (orientation)
                {
                    case Orientation.Portrait:
                        preferences |= DisplayOrientations.Portrait;
                        break;
                    case Orientation.PortraitFlipped:
                        preferences |= DisplayOrientations.PortraitFlipped;
                        break;
                    case Orientation.Landscape:
                        preferences |= DisplayOrientations.Landscape;
                        break;
                    case Orientation.LandscapeFlipped:
                        preferences |= DisplayOrientations.LandscapeFlipped;
                        break;
                }
            }
            DisplayInformation.AutoRotationPreferences = preferences;
        }
    }
}
