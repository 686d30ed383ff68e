/*
 * Formats an integer with the current UI culture's thousands separators; for language code "ar" it
 * returns plain digits with commas and dots removed.
 */
using System;
using System.Globalization;
using Renrebex.TalkingFriends.Localization;

namespace Renrebex.Utils
{
    public class NumberFormatter
    {
        public static string Format(int value)
        {
            if(LocalizationManager.LanguageCode == "ar")
            {
                return value.ToString().Replace(",", "").Replace(".", "");
            }
            return value.ToString("N0", CultureInfo.CurrentUICulture);
        }
    }
}
