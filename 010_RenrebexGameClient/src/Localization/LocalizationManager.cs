/*
 * Resolves localized UI strings in two stages. An optional app-wide MasterLocalizationManager is
 * asked first; when it is unset, returns null or flags no valid match, the lookup falls back to
 * the Resources/ entries of the package's main resource map. The fallback marks its result valid
 * only when the resource's language matches the first default-context language by prefix.
 * GetString reduces a candidate to its Value, and every named string property reaches it through
 * ResourceManagerWrapper, which ignores its culture argument. Static helpers also expose the
 * current UI language, country, locale and flow direction.
 */
using System;
using System.Linq;
using System.Text;
using Renrebex.TalkingFriends.Localization;
using Windows.ApplicationModel.Resources.Core;
using Windows.Globalization;
using Windows.UI.Xaml;
using Windows.ApplicationModel.Resources;

namespace Renrebex.GameClient.Localization
{
    public class LocalizationManager : ILocalizationManager
    {
        #region Resources
        /// <summary>
        /// Always null here; it is passed to every wrapper call only to fit the GetString(name,
        /// culture) shape, and the wrapper ignores it, so it has no effect on the language
        /// returned.
        /// </summary>
        protected static System.Globalization.CultureInfo resourceCulture = null;
        /// <summary>
        /// This field is named ResourceManager, which hides the Windows resource manager type
        /// inside this class; that is why RequestString spells out
        /// Windows.ApplicationModel.Resources.Core.ResourceManager in full.
        /// </summary>
        protected static ResourceManagerWrapper ResourceManager = new ResourceManagerWrapper();

        /// <summary>
        /// Adapter that gives the string properties a GetString(name, culture) call; it forwards to
        /// the static GetString, so a key absent from the fallback comes back as an empty string
        /// rather than null.
        /// </summary>
        protected class ResourceManagerWrapper
        {
            /// <summary>
            /// The culture argument is dropped, so the language comes only from the master manager
            /// and the resource system's own context.
            /// </summary>
            public String GetString(String name, System.Globalization.CultureInfo dummyParameter)
            {
                return LocalizationManager.GetString(name);
            }
        }

        #endregion

        #region Multi Stage & Fall Back Resource Loader

        /// <summary>
        /// Prefix denoting look up should occur within the resources folder, which is the default location for non target-specific
        /// strings. Should only be used when retrieving from ResourceMaps or when attempting to matach against ResourceCandidate names
        /// as this still matches the convention at package layout definition level.
        /// </summary>
        /// <remarks>
        /// Resources externalized from source code should exist in the Strings or Resources folder according
        /// to Microsoft gudielines. Within VS, resource files that exist here will be internalized to support
        /// IntelliSense and compile-time error checking if resource does not exist.
        /// </remarks>
        private const string ResourceLookupPrefix = "Resources/";

        /// <summary>
        /// Instance entry point of ILocalizationManager; it runs the same static two-stage lookup,
        /// master check included, rather than a lookup of its own.
        /// </summary>
        public StringCandidate GetLocalizedString(string name)
        {
            return GetStringCandidate(name);
        }

        /// <summary>
        /// App wide (or Package Wide) Localization Manager. Interface is generic for inter-platform flexibility.
        /// </summary>
        public static ILocalizationManager MasterLocalizationManager { get; set; }

        /// <summary>
        /// Parses the ResourceFlowDirection text into the XAML enum. For example, a resource value
        /// "RightToLeft" gives FlowDirection.RightToLeft, while an empty string from an absent key,
        /// or any unparsable value, gives LeftToRight.
        /// </summary>
        public static FlowDirection FlowDirection
        {
            get
            {
                FlowDirection flowDirection;
                // Enum.TryParse here is case-sensitive and also accepts numeric text, so
                // "righttoleft" falls back to LeftToRight while "1" parses.
                if (!Enum.TryParse(ResourceFlowDirection, out flowDirection))
                    flowDirection = FlowDirection.LeftToRight;
                return flowDirection;
            }
        }

        /// <summary>
        /// String representation of the chosen language e.g. "en", "fr", etc.
        /// </summary>
        /// <seealso cref="CountryCode"/>
        /// <see href="http://www.loc.gov/standards/iso639-2/php/code_list.php">ISO-639-2 language codes list</see>
        public static string LanguageCode
        {
            get
            {
                // Keeps only the part before the first hyphen: "en-US" gives "en" and "zh-Hans-CN"
                // gives "zh". An empty culture name gives an empty string, not null.
                return System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
            }
        }

        /// <summary>
        /// String representation of the chosen locale where culture denotes code of language and this denotes code of country.
        /// May be null if locale is not provided in the current chosen language. E.g. "US", "FR", etc.
        /// </summary>
        /// <remarks>
        /// Unlike android version, this string will not be prepended by equals sign ('=')
        /// </remarks>
        /// <seealso cref="LanguageCode"/>
        /// <see href="http://www.loc.gov/standards/iso639-2/php/code_list.php">ISO-639-2 language codes list</see>
        public static string CountryCode
        {
            get
            {
                // Takes the second hyphen-separated part: "en-US" gives "US" and "fr" gives null.
                // "zh-Hans-CN" gives "Hans" because only index 1 is read.
                string[] locales = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-');
                // The length check guards the index, so a culture name without a hyphen yields
                // null instead of throwing.
                return locales.Length >= 2 ? locales[1] : null;
            }
        }

        /// <summary>
        /// Retreives culture set string, then looks for locale specific string for said culture.
        /// Equivalent to Android's <c>Main.GetString(R.string.aStringDefinition)</c> call, or 
        /// Java's <c>getResources().getString(R.string.aStringDefinition)</c>
        /// </summary>
        public static string GetString(string name)
        {
            var candidate = GetStringCandidate(name);
            // IsValidMatch is not checked here, so a fallback Value in a non-matching language is
            // still returned, and an unknown key yields an empty string.
            return (candidate != null) ? candidate.Value : string.Empty;
        }

        /// <summary>
        /// Equivalent to Android's <c>Locale.GetDefault().Name</c> or Java's <c>Locale.getDefault().toString()</c>
        /// <seealso cref="GetString" />
        /// </summary>
        public static string CurrentLocale
        {
            get 
            {
                // Reads CurrentCulture, the formatting culture, whereas LanguageCode and
                // CountryCode read CurrentUICulture; the two can differ when display language and
                // regional format differ.
                return System.Globalization.CultureInfo.CurrentCulture.Name;
            }
        }

        /// <summary>
        /// Every path returns a non-null candidate: either the master's valid match or the fallback
        /// result.
        /// </summary>
        private static StringCandidate GetStringCandidate(string name)
        {
            // The master is consulted on every call; when MasterLocalizationManager is null, the
            // lookup goes straight to the package resources.
            var masterCandidate = (MasterLocalizationManager != null) ? MasterLocalizationManager.GetLocalizedString(name) : null;

            // A master candidate wins only when it is non-null and IsValidMatch. Otherwise the
            // fallback result is returned whatever its own IsValidMatch, so callers of
            // GetStringCandidate can still see an unmatched string.
            return ((masterCandidate == null || !masterCandidate.IsValidMatch) ? RequestString(name) : masterCandidate);
        }

        /// <summary>
        /// Builds a StringCandidate from the package resources alone and never returns null; Value,
        /// Language and IsValidMatch are filled step by step below.
        /// </summary>
        private static StringCandidate RequestString(string name)
        {
            // The key is "Resources/" plus the name in the package's main resource map; for
            // example, "AppName" becomes "Resources/AppName".
            ResourceMap resMap = Windows.ApplicationModel.Resources.Core.ResourceManager.Current.MainResourceMap;
            // A view-independent context is used, so the lookup is not tied to any window's
            // context.
            ResourceContext fallbackContext = ResourceContext.GetForViewIndependentUse();
            // An unknown name throws in the lookup and gives no candidate.
            ResourceCandidate candidate = null;
            try
            {
                // Any exception from the lookup is swallowed and candidate stays null, so the
                // result below has an empty Value and IsValidMatch false.
                candidate = resMap.GetValue(ResourceLookupPrefix + name, fallbackContext);
            }
            catch (Exception)
            {
            }
            // Starts as not valid; only the language check below can set IsValidMatch to true.
            var stringCandidate = new StringCandidate()
            {
                IsValidMatch = false,
                Value = (candidate != null) ? candidate.ValueAsString : string.Empty
            };

            // Without a found candidate or any default-context language, Language stays unset and
            // the result remains invalid.
            if (candidate != null && Windows.ApplicationModel.Resources.Core.ResourceManager.Current.DefaultContext.Languages.Count > 0)
            {
                // Only the first default-context language is compared, lowercased, so "EN-US"
                // becomes "en-us".
                var defaultLanguage = Windows.ApplicationModel.Resources.Core.ResourceManager.Current.DefaultContext.Languages[0].ToLowerInvariant();
                // The candidate's Language qualifier is lowercased too, so the comparison below
                // ignores case.
                stringCandidate.Language = candidate.GetQualifierValue("Language").ToLowerInvariant();
                // The prefix match works in either direction: default "en-us" matches candidate
                // "en" because "en-us" starts with "en", and "en" matches "en-us" the other way.
                // "de" against "en-us" does not match.
                stringCandidate.IsValidMatch = stringCandidate.Language.StartsWith(defaultLanguage) || defaultLanguage.StartsWith(stringCandidate.Language);
            }

            return stringCandidate;
        }

        #endregion

        #region Strings

        /// <summary>
        /// Each string property below looks up its key through the wrapper on every read, with no
        /// caching, so a changed master manager or language is picked up on the next access. The
        /// key text must equal the resource name after the Resources/ prefix.
        /// </summary>
        public static string AppName
        {
            get { return ResourceManager.GetString("AppName", resourceCulture); }
        }

        public static string AppNameBeta
        {
            get { return ResourceManager.GetString("AppNameBeta", resourceCulture); }
        }

        public static string AppNameShort
        {
            get { return ResourceManager.GetString("AppNameShort", resourceCulture); }
        }

        public static string AppNameShortBeta
        {
            get { return ResourceManager.GetString("AppNameShortBeta", resourceCulture); }
        }

        public static string AudioReboot
        {
            get { return ResourceManager.GetString("AudioReboot", resourceCulture); }
        }

        public static string AudioRebootButton
        {
            get { return ResourceManager.GetString("AudioRebootButton", resourceCulture); }
        }

        public static string AudioRebootTitle
        {
            get { return ResourceManager.GetString("AudioRebootTitle", resourceCulture); }
        }

        public static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        public static string ClearSummary
        {
            get { return ResourceManager.GetString("ClearSummary", resourceCulture); }
        }

        public static string ClearTitle
        {
            get { return ResourceManager.GetString("ClearTitle", resourceCulture); }
        }

        public static string ClearToast
        {
            get { return ResourceManager.GetString("ClearToast", resourceCulture); }
        }

        public static string ConvertingVideo
        {
            get { return ResourceManager.GetString("ConvertingVideo", resourceCulture); }
        }

        public static string DeletingVideo
        {
            get { return ResourceManager.GetString("DeletingVideo", resourceCulture); }
        }

        public static string DontAllow
        {
            get { return ResourceManager.GetString("DontAllow", resourceCulture); }
        }

        public static string DownloadAsk
        {
            get { return ResourceManager.GetString("DownloadAsk", resourceCulture); }
        }

        public static string DownloadedNotifyText
        {
            get { return ResourceManager.GetString("DownloadedNotifyText", resourceCulture); }
        }

        public static string DownloadedNotifyTitle
        {
            get { return ResourceManager.GetString("DownloadedNotifyTitle", resourceCulture); }
        }

        public static string DownloadError1
        {
            get { return ResourceManager.GetString("DownloadError1", resourceCulture); }
        }

        public static string DownloadError2
        {
            get { return ResourceManager.GetString("DownloadError2", resourceCulture); }
        }

        public static string DownloadError3
        {
            get { return ResourceManager.GetString("DownloadError3", resourceCulture); }
        }

        public static string DownloadError4
        {
            get { return ResourceManager.GetString("DownloadError4", resourceCulture); }
        }

        /// <summary>
        /// Values come back exactly as stored; any placeholders in the text are left for the caller
        /// to fill.
        /// </summary>
        public static string DownloadingMb
        {
            get { return ResourceManager.GetString("DownloadingMb", resourceCulture); }
        }

        public static string DownloadNo
        {
            get { return ResourceManager.GetString("DownloadNo", resourceCulture); }
        }

        public static string DownloadYes
        {
            get { return ResourceManager.GetString("DownloadYes", resourceCulture); }
        }

        public static string EmailSubject
        {
            get { return ResourceManager.GetString("EmailSubject", resourceCulture); }
        }

        public static string EmailTitle
        {
            get { return ResourceManager.GetString("EmailTitle", resourceCulture); }
        }

        public static string Error
        {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        public static string ErrorClickForInfo
        {
            get { return ResourceManager.GetString("ErrorClickForInfo", resourceCulture); }
        }

        public static string ExtractingFiles
        {
            get { return ResourceManager.GetString("ExtractingFiles", resourceCulture); }
        }

        public static string Facebook
        {
            get { return ResourceManager.GetString("Facebook", resourceCulture); }
        }

        public static string FbAddComment
        {
            get { return ResourceManager.GetString("FbAddComment", resourceCulture); }
        }

        public static string FbAddCommentCancel
        {
            get { return ResourceManager.GetString("FbAddCommentCancel", resourceCulture); }
        }

        public static string FbAddCommentUpload
        {
            get { return ResourceManager.GetString("FbAddCommentUpload", resourceCulture); }
        }

        public static string FbBecomeAFan
        {
            get { return ResourceManager.GetString("FbBecomeAFan", resourceCulture); }
        }

        /// <summary>
        /// The key is spelled exactly like the property, so renaming only one side makes the lookup
        /// miss and return an empty string when the master has no valid match.
        /// </summary>
        public static string FbConactingFacebook
        {
            get { return ResourceManager.GetString("FbConactingFacebook", resourceCulture); }
        }

        /// <summary>
        /// Read through the same localized lookup as display text, so its value can differ per
        /// language resource.
        /// </summary>
        public static string FbId
        {
            get { return ResourceManager.GetString("FbId", resourceCulture); }
        }

        public static string FbLoginCancelled
        {
            get { return ResourceManager.GetString("FbLoginCancelled", resourceCulture); }
        }

        public static string FbLoginFailed
        {
            get { return ResourceManager.GetString("FbLoginFailed", resourceCulture); }
        }

        public static string FbUploadCancel
        {
            get { return ResourceManager.GetString("FbUploadCancel", resourceCulture); }
        }

        public static string FbUploadCancelled
        {
            get { return ResourceManager.GetString("FbUploadCancelled", resourceCulture); }
        }

        public static string FbUploadCheckingLimits
        {
            get { return ResourceManager.GetString("FbUploadCheckingLimits", resourceCulture); }
        }

        public static string FbUploadCheckingLimitsFailed
        {
            get { return ResourceManager.GetString("FbUploadCheckingLimitsFailed", resourceCulture); }
        }

        public static string FbUploadedClose
        {
            get { return ResourceManager.GetString("FbUploadedClose", resourceCulture); }
        }

        public static string FbUploadedMail
        {
            get { return ResourceManager.GetString("FbUploadedMail", resourceCulture); }
        }

        public static string FbUploadedMessage
        {
            get { return ResourceManager.GetString("FbUploadedMessage", resourceCulture); }
        }

        public static string FbUploadFailed
        {
            get { return ResourceManager.GetString("FbUploadFailed", resourceCulture); }
        }

        public static string FbUploading
        {
            get { return ResourceManager.GetString("FbUploading", resourceCulture); }
        }

        public static string FbUploadLimitsReached
        {
            get { return ResourceManager.GetString("FbUploadLimitsReached", resourceCulture); }
        }

        public static string FriendSubject
        {
            get { return ResourceManager.GetString("FriendSubject", resourceCulture); }
        }

        public static string GridClose
        {
            get { return ResourceManager.GetString("GridClose", resourceCulture); }
        }

        public static string GridTitle
        {
            get { return ResourceManager.GetString("GridTitle", resourceCulture); }
        }

        public static string InfoO7link
        {
            get { return ResourceManager.GetString("InfoO7link", resourceCulture); }
        }

        public static string ListenSummary
        {
            get { return ResourceManager.GetString("ListenSummary", resourceCulture); }
        }

        public static string ListenTitle
        {
            get { return ResourceManager.GetString("ListenTitle", resourceCulture); }
        }

        public static string Loading
        {
            get { return ResourceManager.GetString("Loading", resourceCulture); }
        }

        public static string Notifications
        {
            get { return ResourceManager.GetString("Notifications", resourceCulture); }
        }

        public static string NotificationsDialog
        {
            get { return ResourceManager.GetString("NotificationsDialog", resourceCulture); }
        }

        public static string NotificationsDialogTitle
        {
            get { return ResourceManager.GetString("NotificationsDialogTitle", resourceCulture); }
        }

        public static string NotificationsSummary
        {
            get { return ResourceManager.GetString("NotificationsSummary", resourceCulture); }
        }

        public static string NotificationsTitle
        {
            get { return ResourceManager.GetString("NotificationsTitle", resourceCulture); }
        }

        public static string PhotoButtonCancel
        {
            get { return ResourceManager.GetString("PhotoButtonCancel", resourceCulture); }
        }

        public static string PhotoButtonSend
        {
            get { return ResourceManager.GetString("PhotoButtonSend", resourceCulture); }
        }

        public static string PhotoDefaultText
        {
            get { return ResourceManager.GetString("PhotoDefaultText", resourceCulture); }
        }

        public static string PhotoEmailTitle
        {
            get { return ResourceManager.GetString("PhotoEmailTitle", resourceCulture); }
        }

        public static string PirateClose
        {
            get { return ResourceManager.GetString("PirateClose", resourceCulture); }
        }

        public static string PirateMessage
        {
            get { return ResourceManager.GetString("PirateMessage", resourceCulture); }
        }

        public static string PirateTitle
        {
            get { return ResourceManager.GetString("PirateTitle", resourceCulture); }
        }

        public static string PreferencesDebugSummary
        {
            get { return ResourceManager.GetString("PreferencesDebugSummary", resourceCulture); }
        }

        public static string PreferencesDebugTitle
        {
            get { return ResourceManager.GetString("PreferencesDebugTitle", resourceCulture); }
        }

        public static string PublishMenuClose
        {
            get { return ResourceManager.GetString("PublishMenuClose", resourceCulture); }
        }

        public static string PublishMenuDelete
        {
            get { return ResourceManager.GetString("PublishMenuDelete", resourceCulture); }
        }

        public static string PublishMenuEmail
        {
            get { return ResourceManager.GetString("PublishMenuEmail", resourceCulture); }
        }

        public static string PublishMenuFacebook
        {
            get { return ResourceManager.GetString("PublishMenuFacebook", resourceCulture); }
        }

        public static string PublishMenuMms
        {
            get { return ResourceManager.GetString("PublishMenuMms", resourceCulture); }
        }

        public static string PublishMenuMmsIntent
        {
            get { return ResourceManager.GetString("PublishMenuMmsIntent", resourceCulture); }
        }

        public static string PublishMenuPlay
        {
            get { return ResourceManager.GetString("PublishMenuPlay", resourceCulture); }
        }

        public static string PublishMenuSdcard
        {
            get { return ResourceManager.GetString("PublishMenuSdcard", resourceCulture); }
        }

        public static string PublishMenuSdcardDialog
        {
            get { return ResourceManager.GetString("PublishMenuSdcardDialog", resourceCulture); }
        }

        public static string PublishMenuSdcardToast
        {
            get { return ResourceManager.GetString("PublishMenuSdcardToast", resourceCulture); }
        }

        public static string PublishMenuYoutube
        {
            get { return ResourceManager.GetString("PublishMenuYoutube", resourceCulture); }
        }

        public static string RateNo
        {
            get { return ResourceManager.GetString("RateNo", resourceCulture); }
        }

        public static string RateTitle
        {
            get { return ResourceManager.GetString("RateTitle", resourceCulture); }
        }

        public static string RateYes
        {
            get { return ResourceManager.GetString("RateYes", resourceCulture); }
        }

        /// <summary>
        /// Raw text behind FlowDirection; an empty value from an absent key makes FlowDirection
        /// fall back to LeftToRight.
        /// </summary>
        public static string ResourceFlowDirection
        {
            get { return ResourceManager.GetString("ResourceFlowDirection", resourceCulture); }
        }

        /// <summary>
        /// Plain resource text, not derived from CurrentUICulture, so it can differ from
        /// LanguageCode.
        /// </summary>
        public static string ResourceLanguage
        {
            get { return ResourceManager.GetString("ResourceLanguage", resourceCulture); }
        }

        /// <summary>
        /// Returned as a string, so any numeric use needs parsing by the caller; an absent key
        /// gives an empty string.
        /// </summary>
        public static string ScaleFactor
        {
            get { return ResourceManager.GetString("ScaleFactor", resourceCulture); }
        }

        public static string SdCardMissing
        {
            get { return ResourceManager.GetString("SdCardMissing", resourceCulture); }
        }

        public static string Settings
        {
            get { return ResourceManager.GetString("Settings", resourceCulture); }
        }

        public static string SubscribeBody
        {
            get { return ResourceManager.GetString("SubscribeBody", resourceCulture); }
        }

        public static string SubscribeDialog
        {
            get { return ResourceManager.GetString("SubscribeDialog", resourceCulture); }
        }

        public static string SubscribeDialogTitle
        {
            get { return ResourceManager.GetString("SubscribeDialogTitle", resourceCulture); }
        }

        public static string SubscribeTitle
        {
            get { return ResourceManager.GetString("SubscribeTitle", resourceCulture); }
        }

        public static string UploadingVideo
        {
            get { return ResourceManager.GetString("UploadingVideo", resourceCulture); }
        }

        public static string ViolenceSummary
        {
            get { return ResourceManager.GetString("ViolenceSummary", resourceCulture); }
        }

        public static string ViolenceTitle
        {
            get { return ResourceManager.GetString("ViolenceTitle", resourceCulture); }
        }

        public static string Warning
        {
            get { return ResourceManager.GetString("Warning", resourceCulture); }
        }

        public static string YtFieldDesc
        {
            get { return ResourceManager.GetString("YtFieldDesc", resourceCulture); }
        }

        public static string YtFieldPassword
        {
            get { return ResourceManager.GetString("YtFieldPassword", resourceCulture); }
        }

        public static string YtFieldPasswordHint
        {
            get { return ResourceManager.GetString("YtFieldPasswordHint", resourceCulture); }
        }

        public static string YtFieldsMissingMessage
        {
            get { return ResourceManager.GetString("YtFieldsMissingMessage", resourceCulture); }
        }

        public static string YtFieldTitle
        {
            get { return ResourceManager.GetString("YtFieldTitle", resourceCulture); }
        }

        public static string YtFieldTitleText
        {
            get { return ResourceManager.GetString("YtFieldTitleText", resourceCulture); }
        }

        public static string YtFieldUsername
        {
            get { return ResourceManager.GetString("YtFieldUsername", resourceCulture); }
        }

        public static string YtFieldUsernameHint
        {
            get { return ResourceManager.GetString("YtFieldUsernameHint", resourceCulture); }
        }

        public static string YtMissingUsername
        {
            get { return ResourceManager.GetString("YtMissingUsername", resourceCulture); }
        }

        public static string YtUploadButton
        {
            get { return ResourceManager.GetString("YtUploadButton", resourceCulture); }
        }

        public static string YtUploadedClose
        {
            get { return ResourceManager.GetString("YtUploadedClose", resourceCulture); }
        }

        public static string YtUploadedMail
        {
            get { return ResourceManager.GetString("YtUploadedMail", resourceCulture); }
        }

        public static string YtUploadedMessage
        {
            get { return ResourceManager.GetString("YtUploadedMessage", resourceCulture); }
        }

        public static string YtUploadedNotPublishedToFbWall
        {
            get { return ResourceManager.GetString("YtUploadedNotPublishedToFbWall", resourceCulture); }
        }

        public static string YtUploadedPostToFb
        {
            get { return ResourceManager.GetString("YtUploadedPostToFb", resourceCulture); }
        }

        public static string YtUploadFailed
        {
            get { return ResourceManager.GetString("YtUploadFailed", resourceCulture); }
        }

        public static string YtUploadFailedAuth
        {
            get { return ResourceManager.GetString("YtUploadFailedAuth", resourceCulture); }
        }

        public static string YtUploadFailedCaptcha
        {
            get { return ResourceManager.GetString("YtUploadFailedCaptcha", resourceCulture); }
        }

        /// <summary>
        /// As with every property here, an unknown key is not an error: the swallowed lookup
        /// exception turns into an empty string unless the master supplies a valid match.
        /// </summary>
        public static string YtUploadingCancelled
        {
            get { return ResourceManager.GetString("YtUploadingCancelled", resourceCulture); }
        }

        #endregion
    }
}
