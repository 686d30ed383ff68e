/*
 * Exposes app-wide settings as static properties. Each one is backed by an IsolatedStorageProperty
 * with a fixed storage key and a default used when nothing is stored. Most setters store the value
 * first and then raise SettingsChanged with the matching SettingsProperty, so handlers read the
 * new value. IsSuperStarMode, IsDebugMode and IsStackTraceMode are stored without any
 * notification. LanguageOverride is honored only in Prod or Devel builds, and ApplyLanguage pushes
 * it to the Windows application language override.
 */
using System;
using System.Globalization;
using Windows.Globalization;
using Windows.Graphics.Display;
using Windows.System.UserProfile;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends
{
    public class TalkingFriendsApplicationSettings
    {
        /// <summary>
        /// A null default means no language was chosen; ApplyLanguage turns that into an empty
        /// string.
        /// </summary>
        private static readonly IsolatedStorageProperty<string>
            languageOverride = new IsolatedStorageProperty<string>("languageOverride", null);

        private static readonly IsolatedStorageProperty<bool> isChildMode = new IsolatedStorageProperty<bool>("isChildMode", false);
        private static readonly IsolatedStorageProperty<bool> isViolenceAllowed = new IsolatedStorageProperty<bool>("isViolenceAllowed", true);
        /// <summary>
        /// WinRTPushNotificationManager reads this flag to pick subscribe or unsubscribe, and
        /// overwrites it with the subscription result it gets back.
        /// </summary>
        private static readonly IsolatedStorageProperty<bool> pushNotifications = new IsolatedStorageProperty<bool>("pushNotifications", false);
        private static readonly IsolatedStorageProperty<bool> userRecordedVideos = new IsolatedStorageProperty<bool>("userRecordedVideos", true);
        private static readonly IsolatedStorageProperty<bool> longerListening = new IsolatedStorageProperty<bool>("longerListening", false);
        private static readonly IsolatedStorageProperty<bool> superstarToys = new IsolatedStorageProperty<bool>("superstarToys", false);
        private static readonly IsolatedStorageProperty<bool> isSuperstarMode = new IsolatedStorageProperty<bool>("isSuperstarMode", false);
        /// <summary>
        /// The storage key is "newsletter", not the field name; changing the key would leave values
        /// saved under the old key unread.
        /// </summary>
        private static readonly IsolatedStorageProperty<bool> subscribedToNewsLetter = new IsolatedStorageProperty<bool>("newsletter", false);
        private static CultureInfo DefaultSystemCultureInfo = null;

        /// <summary>
        /// LanguageOverride can be null (stored default) or empty (Release build), and both reach
        /// the platform as an empty string. For example, in a Release build a stored "de" is
        /// ignored.
        /// </summary>
        public static void ApplyLanguage()
        {
            ApplicationLanguages.PrimaryLanguageOverride = LanguageOverride ?? string.Empty;
        }

        /// <summary>
        /// The setter raises SettingsChanged even when the new value equals the old one, so
        /// handlers must tolerate repeated notifications.
        /// </summary>
        public static bool IsChildMode
        {
            get { return isChildMode.Value; }
            set
            {
                isChildMode.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.ChildMode);
                }
            }
        }

        public static bool IsViolenceAllowed
        {
            get { return isViolenceAllowed.Value; }
            set
            {
                isViolenceAllowed.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.Violence);
                }
            }
        }

        /// <summary>
        /// Setting this raises only SettingsChanged; the push manager reacts to the
        /// PUSH_SETTINGS_CHANGED bus event, which is not raised here.
        /// </summary>
        public static bool PushNotifications
        {
            get { return pushNotifications.Value; }
            set
            {
                pushNotifications.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.PushNotifications);
                }
            }
        }

        public static bool SubscribedToNewsLetter
        {
            get { return subscribedToNewsLetter.Value; }
            set
            {
                subscribedToNewsLetter.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.SubscribedToNewsLetter);
                }
            }
        }

        public static bool UserRecordedVideos
        {
            get { return userRecordedVideos.Value; }
            set
            {
                userRecordedVideos.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.UserRecordedVideos);
                }
            }
        }

        public static bool LongerListening
        {
            get { return longerListening.Value; }
            set
            {
                longerListening.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.LongerListening);
                }
            }
        }

        public static bool SuperstarToys
        {
            get { return superstarToys.Value; }
            set
            {
                superstarToys.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.SuperstarToys);
                }
            }
        }

        /// <summary>
        /// Unlike the neighboring settings, this setter raises no SettingsChanged, so listeners are
        /// not told when it changes.
        /// </summary>
        public static bool IsSuperStarMode
        {
            get { return isSuperstarMode.Value; }
            set { isSuperstarMode.Value = value; }
        }

        /// <summary>
        /// Example: with BuildMode "Devel" the stored value (possibly null) is returned; with
        /// "Release" or no mode set the result is an empty string whatever is stored. The setter
        /// stores the value in every build mode.
        /// </summary>
        public static string LanguageOverride
        {
            get
            {
                return (TalkingFriendsSettings.IsProd || TalkingFriendsSettings.IsDevel) ? languageOverride.Value : string.Empty;
            }
            set { languageOverride.Value = value; }
        }

        #region Settings.cs

        private static readonly IsolatedStorageProperty<bool> isDebugMode = new IsolatedStorageProperty<bool>("isDebugMode", false);

        /// <summary>
        /// The second Obsolete argument is true, so any code still reading or writing this property
        /// fails to compile.
        /// </summary>
        [Obsolete("This is now handled in CrashReports, so you can safely remove calls that set the value. Calls that read the value should be replaced with CrashReports.ApplicationCrashed", true)]
        public static bool ApplicationCrashed { get; set; }

        /// <summary>
        /// Stack trace mode is the only diagnostic flag here that defaults to true.
        /// </summary>
        private static readonly IsolatedStorageProperty<bool> isStackTraceMode = new IsolatedStorageProperty<bool>("isStackTraceMode", true);
        private static readonly IsolatedStorageProperty<bool> showDebugPopups = new IsolatedStorageProperty<bool>("showDebugPopups", false);
        private static readonly IsolatedStorageProperty<bool> isMemoryLabel = new IsolatedStorageProperty<bool>("isMemoryLabel", false);

        /// <summary>
        /// Debug mode is stored without raising SettingsChanged.
        /// </summary>
        public static bool IsDebugMode
        {
            get { return isDebugMode.Value; }
            set { isDebugMode.Value = value; }
        }

        public static bool IsStackTraceMode
        {
            get { return isStackTraceMode.Value; }
            set { isStackTraceMode.Value = value; }
        }

        public static bool ShowDebugPopups
        {
            get { return showDebugPopups.Value; }
            set
            {
                showDebugPopups.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.ShowDebugPopups);
                }
            }
        }

        public static bool IsMemoryLabel
        {
            get { return isMemoryLabel.Value; }
            set
            {
                isMemoryLabel.Value = value;
                if (SettingsChanged != null)
                {
                    SettingsChanged(SettingsProperty.MemoryLabel);
                }
            }
        }

        /// <summary>
        /// Static event, so handlers stay attached for the life of the process unless removed; the
        /// argument names which setting changed.
        /// </summary>
        public static event SettingsChangedDelegate SettingsChanged;

        #endregion
    }
}
