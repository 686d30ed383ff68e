/*
 * Resolves display strings by key, first asking an optional, externally supplied
 * ILocalizationManager and then the app package's resource map under the TalkingFriends/Resources/
 * subtree. The named static properties pass their key through a nested wrapper into GetString,
 * which calls GetStringCandidate. That method keeps the master manager's candidate only when it
 * reports a valid language match; otherwise it calls RequestString, which reads the platform
 * resource map and grades the result against the first default-context language. Keys that neither
 * source resolves come back as String.Empty. Other properties expose culture details read from
 * CultureInfo and RegionInfo, and a layout FlowDirection parsed from a localized resource.
 */
using System;
using System.Globalization;
using System.Resources;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Resources.Core;
using Windows.UI.Xaml;

namespace Renrebex.TalkingFriends.Localization
{
    /// <summary>
    /// Every member is static, so the class holds no per-instance state. The protected members let
    /// a derived class reach the wrapper and the culture field.
    /// </summary>
    public class LocalizationManager
    {
        #region Resource Class

        /// <summary>
        /// Gives the resource properties the same call shape as a generated resx accessor,
        /// GetString(name, culture), while sending every call to this class's own lookup chain.
        /// </summary>
        protected class ResourceManagerWrapper
        {
            /// <summary>
            /// The culture argument is ignored, so the text returned depends only on
            /// MasterLocalizationManager and the platform's default resource context, never on the
            /// culture passed in.
            /// </summary>
            public String GetString(String name, CultureInfo dummyParameter)
            {
                // Qualified with the outer class name so that it reaches the one-argument static
                // lookup rather than this two-argument instance method.
                return LocalizationManager.GetString(name);
            }
        }

        #endregion

        #region Static properties

        /// <summary>
        /// Passed to the wrapper by every resource property, but the wrapper discards it. Nothing
        /// in this class assigns it, so it stays null unless a derived class sets it.
        /// </summary>
        protected static CultureInfo resourceCulture = null;
        /// <summary>
        /// This field is named after the platform ResourceManager type, so inside this class the
        /// plain name refers to the wrapper. That is why RequestString spells out
        /// Windows.ApplicationModel.Resources.Core.ResourceManager in full. It is created at type
        /// initialisation and holds no state.
        /// </summary>
        protected static ResourceManagerWrapper ResourceManager = new ResourceManagerWrapper();

        /// <summary>
        /// Joined directly to the key, with no separator added: "Cancel" becomes
        /// "TalkingFriends/Resources/Cancel". The trailing slash must therefore stay part of the
        /// constant.
        /// </summary>
        private const String ResourceLookupPrefix = "TalkingFriends/Resources/";

        /// <summary>
        /// A single static slot shared by all lookups in the app. When null, only the package
        /// resources are consulted. Strings read before it is assigned come from the package alone,
        /// and nothing here caches them, so later reads pick up the new manager.
        /// </summary>
        public static ILocalizationManager MasterLocalizationManager { get; set; } 

        #endregion

        /// <summary>
        /// Lets layout follow the localized resource text instead of the culture. Because the text
        /// goes through the normal lookup, the master manager can override it as well.
        /// </summary>
        public static FlowDirection FlowDirection
        {
            get
            {
                FlowDirection result;
                // Enum.TryParse without an ignoreCase argument is case-sensitive. "RightToLeft"
                // parses, but "righttoleft" does not. String.Empty from an unresolved key also
                // fails to parse, so the default below applies.
                if (!Enum.TryParse(ResourceFlowDirection, out result))
                {
                    // Left-to-right is the fallback for any text that is not a FlowDirection
                    // member name or number.
                    result = FlowDirection.LeftToRight;
                }
                return result;

            }
        }

        /// <summary>
        /// Taken from CurrentUICulture, the UI language, which can differ from CurrentCulture used
        /// by CurrentLocale below.
        /// </summary>
        public static String LanguageCode
        {
            get
            {
                // The first hyphen-separated segment: "en-US" gives "en" and "zh-Hans-CN" gives
                // "zh". The invariant culture's empty name gives String.Empty, because Split
                // returns one empty element.
                return CultureInfo.CurrentUICulture.Name.Split('-')[0];
            }
        }

        /// <summary>
        /// Returns the second segment of the UI culture name, or null when the name has no hyphen.
        /// </summary>
        public static String CountryCode
        {
            get
            {
                // Split yields one element per hyphen-separated part, so the length tells whether
                // any part follows the language.
                var parts = CultureInfo.CurrentUICulture.Name.Split('-');
                // "en-US" gives "US" and "en" gives null. A three-part name such as "zh-Hans-CN"
                // gives "Hans", because only index 1 is read.
                return parts.Length >= 2 ? parts[1] : null;

            }
        }

        /// <summary>
        /// Comes from RegionInfo.CurrentRegion rather than from the UI culture name, so it can
        /// disagree with CountryCode when the two settings differ.
        /// </summary>
        public static Boolean IsMetric
        {
            get
            {
                return RegionInfo.CurrentRegion.IsMetric;
            }
        } 

        /// <summary>
        /// Uses CurrentCulture, the formatting culture, not the CurrentUICulture that LanguageCode
        /// and CountryCode split. On a machine with mixed settings the two can name different
        /// cultures.
        /// </summary>
        public static String CurrentLocale
        {
            get
            {
                CultureInfo ci = CultureInfo.CurrentCulture;
                // The full culture name such as "en-US", with no splitting. The invariant culture
                // gives String.Empty.
                return ci.Name;
            }
        }


        /// <summary>
        /// Public entry point for any key, including keys with no named property below. A candidate
        /// that failed the language check still yields its Value, so text in a non-matching
        /// language is returned rather than blanked.
        /// </summary>
        static public String GetString(String name)
        {
            // The candidate carries the text together with whether its language matched the app's
            // preferred language.
            var candidate = GetStringCandidate(name);

            if (candidate == null)
            {
                // Turns an absent candidate into String.Empty, so callers of this method never
                // receive null from this branch.
                return String.Empty;
            }

            return candidate.Value;

        }

        /// <summary>
        /// Chooses between the master manager's answer and the package resource map. A master
        /// candidate is kept only when it is non-null and flagged IsValidMatch; otherwise the
        /// package result replaces it, even when that result is itself not a valid match.
        /// </summary>
        static private StringCandidate GetStringCandidate(String name)
        {
            StringCandidate candidate = null;
            // With no master manager, the lookup goes straight to the package resources.
            if (MasterLocalizationManager != null)
            {
             candidate = MasterLocalizationManager.GetLocalizedString(name);
            }

            // Order matters here. The master manager is asked first so that its valid translations
            // win. For example, if the master returns a German candidate marked invalid for an
            // English user, the package is asked and its answer is used instead.
            if (candidate == null || !candidate.IsValidMatch)
            {
             // RequestString always constructs a new StringCandidate, so after this line candidate
             // refers to an object.
             candidate = RequestString(name);
            }

            return candidate;

        }

        /// <summary>
        /// Reads the key from the package's main resource map and marks the result as a valid match
        /// only when its Language qualifier and the first default-context language share a prefix.
        /// </summary>
        static private StringCandidate RequestString(String name)
        {
            // Fully qualified because the class's own ResourceManager field hides the platform
            // type name.
            var resourceMap = Windows.ApplicationModel.Resources.Core.ResourceManager.Current.MainResourceMap;
            // A context not tied to any particular view, so the lookup does not depend on which
            // window, if any, is active.
            var context = ResourceContext.GetForViewIndependentUse();
            ResourceCandidate candidate = null;
            try
            {
                // The lookup key is the subtree prefix plus the name, for example
                // "TalkingFriends/Resources/AppName".
                candidate = resourceMap.GetValue(ResourceLookupPrefix + name, context);
            }
            catch (Exception)
            {
            }

            // Starts pessimistic: not a valid match, and either the resource text or String.Empty.
            // Only the block below can raise IsValidMatch to true.
            var result = new StringCandidate()
            {
                IsValidMatch = false,
                Value = candidate != null ? candidate.ValueAsString : String.Empty,

            };

            // Both conditions are needed. Without a candidate there is no qualifier to read, and
            // without a default language there is nothing to compare against, so Language stays
            // unassigned and IsValidMatch stays false.
            if (candidate != null && Windows.ApplicationModel.Resources.Core.ResourceManager.Current.DefaultContext.Languages.Count > 0)
            {
                // The first entry of the default context's language list, lowercased so that the
                // comparison below ignores case. For example, "en-US" becomes "en-us".
                var targetLanguage = Windows.ApplicationModel.Resources.Core.ResourceManager.Current.DefaultContext.Languages[0].ToLowerInvariant();
                // The Language qualifier of the resource candidate the map actually picked,
                // lowercased the same way, for example "en".
                result.Language = candidate.GetQualifierValue("Language").ToLowerInvariant();
                // Prefix match in either direction. Target "en-us" with candidate "en" matches,
                // and so does target "en" with candidate "en-gb". Target "en-us" with candidate
                // "de-de" does not. An empty qualifier value always matches, because any string
                // starts with the empty string.
                result.IsValidMatch = result.Language.StartsWith(targetLanguage) || targetLanguage.StartsWith(result.Language);

            }


            return result;
        }

        #region Resources

        /// <summary>
        /// From here on, each property passes a key equal to its own name through the wrapper, so
        /// this one needs a resource named TalkingFriends/Resources/AccountNotWhitelisted. Nothing
        /// caches the result, so every read repeats the full master-then-package lookup.
        /// </summary>
        public static String AccountNotWhitelisted
        {
            get
            {
                return ResourceManager.GetString("AccountNotWhitelisted", resourceCulture);
            }
        }

        /// <summary>
        /// The quoted literal, not the property name, decides which entry is read. Renaming the
        /// property alone leaves the lookup unchanged.
        /// </summary>
        public static String AddonsInstalled
        {
            get
            {
                return ResourceManager.GetString("AddonsInstalled", resourceCulture);
            }
        }

        /// <summary>
        /// Comes back as text, not a number. A caller that parses it gets String.Empty when neither
        /// source resolves the key, and a plain numeric parse rejects that.
        /// </summary>
        public static String AnimationPushAlphaDuration
        {
            get
            {
                return ResourceManager.GetString("AnimationPushAlphaDuration", resourceCulture);
            }
        }

        /// <summary>
        /// A separate key from the alpha duration, so each value can be localized or overridden by
        /// the master manager independently.
        /// </summary>
        public static String AnimationPushTranslateDuration
        {
            get
            {
                return ResourceManager.GetString("AnimationPushTranslateDuration", resourceCulture);
            }
        }

        /// <summary>
        /// The master manager can replace this value. When its candidate is not flagged as a valid
        /// match, the package entry is used instead.
        /// </summary>
        public static String AppName
        {
            get
            {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }

        /// <summary>
        /// Read at call time, so assigning a different MasterLocalizationManager between two reads
        /// can change the text returned.
        /// </summary>
        public static String AppUpdateDialogButton
        {
            get
            {
                return ResourceManager.GetString("AppUpdateDialogButton", resourceCulture);
            }
        }

        /// <summary>
        /// Kept separate from the button key, so each can be missing on its own; a missing one
        /// returns String.Empty without affecting the other.
        /// </summary>
        public static String AppUpdateDialogTitle
        {
            get
            {
                return ResourceManager.GetString("AppUpdateDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        /// No formatting is applied in this class; the caller receives the resource text exactly as
        /// the chosen source holds it.
        /// </summary>
        public static String AudioReboot
        {
            get
            {
                return ResourceManager.GetString("AudioReboot", resourceCulture);
            }
        }

        /// <summary>
        /// Resolved under the same TalkingFriends/Resources/ prefix as the neighbouring AudioReboot
        /// keys, each as its own entry.
        /// </summary>
        public static String AudioRebootButton
        {
            get
            {
                return ResourceManager.GetString("AudioRebootButton", resourceCulture);
            }
        }

        /// <summary>
        /// If the package lookup throws for this key, the exception is swallowed and the property
        /// yields String.Empty.
        /// </summary>
        public static String AudioRebootTitle
        {
            get
            {
                return ResourceManager.GetString("AudioRebootTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The resourceCulture argument has no effect on the result, because the wrapper discards
        /// it before the lookup.
        /// </summary>
        public static String BillingErrorClose
        {
            get
            {
                return ResourceManager.GetString("BillingErrorClose", resourceCulture);
            }
        }

        /// <summary>
        /// The numbered message keys are independent entries. A missing number yields String.Empty
        /// rather than falling back to a neighbouring number.
        /// </summary>
        public static String BillingErrorMsg1
        {
            get
            {
                return ResourceManager.GetString("BillingErrorMsg1", resourceCulture);
            }
        }

        /// <summary>
        /// The digit is part of the key itself, so "BillingErrorMsg2" must exist as its own
        /// resource entry.
        /// </summary>
        public static String BillingErrorMsg2
        {
            get
            {
                return ResourceManager.GetString("BillingErrorMsg2", resourceCulture);
            }
        }

        /// <summary>
        /// Adding a further numbered message would need both a new resource entry and a new
        /// property of this shape.
        /// </summary>
        public static String BillingErrorMsg3
        {
            get
            {
                return ResourceManager.GetString("BillingErrorMsg3", resourceCulture);
            }
        }

        /// <summary>
        /// Titles and messages are numbered separately in the keys, so pairing a title with a
        /// message is left to the caller.
        /// </summary>
        public static String BillingErrorTitle1
        {
            get
            {
                return ResourceManager.GetString("BillingErrorTitle1", resourceCulture);
            }
        }

        /// <summary>
        /// Like every entry here, it is returned even when its language only failed the prefix
        /// check in RequestString.
        /// </summary>
        public static String BillingErrorTitle2
        {
            get
            {
                return ResourceManager.GetString("BillingErrorTitle2", resourceCulture);
            }
        }

        /// <summary>
        /// When the package holds this key only in a language sharing no prefix with the first
        /// default-context language, the text is still returned, just marked invalid inside the
        /// lookup.
        /// </summary>
        public static String Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal keeps the property's capitalisation exactly as written.
        /// </summary>
        public static String CantRecord
        {
            get
            {
                return ResourceManager.GetString("CantRecord", resourceCulture);
            }
        }

        /// <summary>
        /// A separate key from No, RateNo and DownloadNo; each is translated and can be overridden
        /// on its own.
        /// </summary>
        public static String CapsNo
        {
            get
            {
                return ResourceManager.GetString("CapsNo", resourceCulture);
            }
        }

        /// <summary>
        /// Paired in use with CapsNo, but changing one entry's text does not change the other.
        /// </summary>
        public static String CapsYes
        {
            get
            {
                return ResourceManager.GetString("CapsYes", resourceCulture);
            }
        }

        /// <summary>
        /// The Childmode keys are looked up one by one; no grouping or shared lookup exists between
        /// them.
        /// </summary>
        public static String ChildmodeBubble
        {
            get
            {
                return ResourceManager.GetString("ChildmodeBubble", resourceCulture);
            }
        }

        /// <summary>
        /// The master manager is asked for this key first, and its answer is used only when flagged
        /// as a valid language match.
        /// </summary>
        public static String ChildmodeEnableDialog
        {
            get
            {
                return ResourceManager.GetString("ChildmodeEnableDialog", resourceCulture);
            }
        }

        /// <summary>
        /// A missing entry here returns String.Empty, so a caller that shows it gets blank text
        /// rather than an exception.
        /// </summary>
        public static String ChildmodeSummary
        {
            get
            {
                return ResourceManager.GetString("ChildmodeSummary", resourceCulture);
            }
        }

        public static String ChildmodeTitle
        {
            get
            {
                return ResourceManager.GetString("ChildmodeTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Summary and title keys are separate entries, so a translation may supply one and not the
        /// other.
        /// </summary>
        public static String ClearSummary
        {
            get
            {
                return ResourceManager.GetString("ClearSummary", resourceCulture);
            }
        }

        public static String ClearTitle
        {
            get
            {
                return ResourceManager.GetString("ClearTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The value is fetched fresh on each access, so it reflects whichever master manager is
        /// set at that moment.
        /// </summary>
        public static String ClearToast
        {
            get
            {
                return ResourceManager.GetString("ClearToast", resourceCulture);
            }
        }

        /// <summary>
        /// Resolved against the view-independent resource context, so the result does not depend on
        /// which window asks.
        /// </summary>
        public static String ConvertingVideo
        {
            get
            {
                return ResourceManager.GetString("ConvertingVideo", resourceCulture);
            }
        }

        /// <summary>
        /// The text is handed to the caller as is. An unresolved key gives String.Empty, which a
        /// caller should handle before using the value.
        /// </summary>
        public static String CustomBubbleFont
        {
            get
            {
                return ResourceManager.GetString("CustomBubbleFont", resourceCulture);
            }
        }

        public static String DeletingVideo
        {
            get
            {
                return ResourceManager.GetString("DeletingVideo", resourceCulture);
            }
        }

        /// <summary>
        /// Message and title keys for the same dialog are distinct resource entries.
        /// </summary>
        public static String DialogParentalMessage
        {
            get
            {
                return ResourceManager.GetString("DialogParentalMessage", resourceCulture);
            }
        }

        /// <summary>
        /// The six DialogParentalNumbers keys appear in alphabetical order of their names, so Five
        /// comes before Zero. The order here has no effect on lookup.
        /// </summary>
        public static String DialogParentalNumbersFive
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersFive", resourceCulture);
            }
        }

        public static String DialogParentalNumbersFour
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersFour", resourceCulture);
            }
        }

        /// <summary>
        /// Each number word is a separate key, so a translation missing for one leaves only that
        /// property empty.
        /// </summary>
        public static String DialogParentalNumbersOne
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersOne", resourceCulture);
            }
        }

        public static String DialogParentalNumbersThree
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersThree", resourceCulture);
            }
        }

        public static String DialogParentalNumbersTwo
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersTwo", resourceCulture);
            }
        }

        /// <summary>
        /// Shares nothing with the other number keys except the naming pattern and the lookup
        /// prefix.
        /// </summary>
        public static String DialogParentalNumbersZero
        {
            get
            {
                return ResourceManager.GetString("DialogParentalNumbersZero", resourceCulture);
            }
        }

        public static String DialogParentalTitle
        {
            get
            {
                return ResourceManager.GetString("DialogParentalTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Text and title keys are fetched independently, so each may come from a different source:
        /// one from the master manager and the other from the package.
        /// </summary>
        public static String DialogPushSubscribeText
        {
            get
            {
                return ResourceManager.GetString("DialogPushSubscribeText", resourceCulture);
            }
        }

        public static String DialogPushSubscribeTitle
        {
            get
            {
                return ResourceManager.GetString("DialogPushSubscribeTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The result's language is graded against the first default-context language only, not
        /// against any later entry in that list.
        /// </summary>
        public static String DontAllow
        {
            get
            {
                return ResourceManager.GetString("DontAllow", resourceCulture);
            }
        }

        public static String Download
        {
            get
            {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }

        /// <summary>
        /// Like the other download keys, it is returned as plain text and no formatting is applied
        /// here.
        /// </summary>
        public static String DownloadAsk
        {
            get
            {
                return ResourceManager.GetString("DownloadAsk", resourceCulture);
            }
        }

        /// <summary>
        /// Separate keys hold the notification text and its title.
        /// </summary>
        public static String DownloadedNotifyText
        {
            get
            {
                return ResourceManager.GetString("DownloadedNotifyText", resourceCulture);
            }
        }

        public static String DownloadedNotifyTitle
        {
            get
            {
                return ResourceManager.GetString("DownloadedNotifyTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The first of four numbered error keys, each resolved separately under the common prefix.
        /// </summary>
        public static String DownloadError1
        {
            get
            {
                return ResourceManager.GetString("DownloadError1", resourceCulture);
            }
        }

        public static String DownloadError2
        {
            get
            {
                return ResourceManager.GetString("DownloadError2", resourceCulture);
            }
        }

        public static String DownloadError3
        {
            get
            {
                return ResourceManager.GetString("DownloadError3", resourceCulture);
            }
        }

        public static String DownloadError4
        {
            get
            {
                return ResourceManager.GetString("DownloadError4", resourceCulture);
            }
        }

        /// <summary>
        /// Whether this text comes from the master manager or the package depends only on the
        /// validity flag of the master's candidate.
        /// </summary>
        public static String Downloading
        {
            get
            {
                return ResourceManager.GetString("Downloading", resourceCulture);
            }
        }

        /// <summary>
        /// Text only. Any number the caller displays alongside it is combined outside this class.
        /// </summary>
        public static String DownloadingMb
        {
            get
            {
                return ResourceManager.GetString("DownloadingMb", resourceCulture);
            }
        }

        /// <summary>
        /// A separate key from CapsNo and RateNo, even where translations happen to match.
        /// </summary>
        public static String DownloadNo
        {
            get
            {
                return ResourceManager.GetString("DownloadNo", resourceCulture);
            }
        }

        public static String DownloadUpdate
        {
            get
            {
                return ResourceManager.GetString("DownloadUpdate", resourceCulture);
            }
        }

        public static String DownloadYes
        {
            get
            {
                return ResourceManager.GetString("DownloadYes", resourceCulture);
            }
        }

        public static String EmailTitle
        {
            get
            {
                return ResourceManager.GetString("EmailTitle", resourceCulture);
            }
        }

        /// <summary>
        /// A short key like this becomes TalkingFriends/Resources/Error, and the prefix keeps it
        /// apart from resources outside that subtree.
        /// </summary>
        public static String Error
        {
            get
            {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        /// An empty master candidate that is flagged valid would be returned as is; only an invalid
        /// or null master candidate triggers the package lookup.
        /// </summary>
        public static String ErrorClickForInfo
        {
            get
            {
                return ResourceManager.GetString("ErrorClickForInfo", resourceCulture);
            }
        }

        /// <summary>
        /// Each Eula key is its own resource entry under the shared prefix.
        /// </summary>
        public static String EulaDoYouAccept
        {
            get
            {
                return ResourceManager.GetString("EulaDoYouAccept", resourceCulture);
            }
        }

        public static String EulaEula
        {
            get
            {
                return ResourceManager.GetString("EulaEula", resourceCulture);
            }
        }

        public static String EulaNoInternet
        {
            get
            {
                return ResourceManager.GetString("EulaNoInternet", resourceCulture);
            }
        }

        public static String EulaReadMore
        {
            get
            {
                return ResourceManager.GetString("EulaReadMore", resourceCulture);
            }
        }

        /// <summary>
        /// Not to be confused with ExtractingFiles; the two are distinct keys and can carry
        /// different text.
        /// </summary>
        public static String Extracting
        {
            get
            {
                return ResourceManager.GetString("Extracting", resourceCulture);
            }
        }

        public static String ExtractingFiles
        {
            get
            {
                return ResourceManager.GetString("ExtractingFiles", resourceCulture);
            }
        }

        public static String Facebook
        {
            get
            {
                return ResourceManager.GetString("Facebook", resourceCulture);
            }
        }

        /// <summary>
        /// The FacebookInvite keys are independent and are read one at a time.
        /// </summary>
        public static String FacebookInviteFriend
        {
            get
            {
                return ResourceManager.GetString("FacebookInviteFriend", resourceCulture);
            }
        }

        public static String FacebookInviteMessage
        {
            get
            {
                return ResourceManager.GetString("FacebookInviteMessage", resourceCulture);
            }
        }

        public static String FacebookInviteText
        {
            get
            {
                return ResourceManager.GetString("FacebookInviteText", resourceCulture);
            }
        }

        /// <summary>
        /// The FbAddComment keys, with and without suffixes, are separate entries.
        /// </summary>
        public static String FbAddComment
        {
            get
            {
                return ResourceManager.GetString("FbAddComment", resourceCulture);
            }
        }

        public static String FbAddCommentCancel
        {
            get
            {
                return ResourceManager.GetString("FbAddCommentCancel", resourceCulture);
            }
        }

        public static String FbAddCommentUpload
        {
            get
            {
                return ResourceManager.GetString("FbAddCommentUpload", resourceCulture);
            }
        }

        /// <summary>
        /// The key is copied letter for letter from the property name, so the resource entry must
        /// be spelled the same way for the lookup to find it.
        /// </summary>
        public static String FbConactingFacebook
        {
            get
            {
                return ResourceManager.GetString("FbConactingFacebook", resourceCulture);
            }
        }

        public static String FbLoginCancelled
        {
            get
            {
                return ResourceManager.GetString("FbLoginCancelled", resourceCulture);
            }
        }

        public static String FbLoginFailed
        {
            get
            {
                return ResourceManager.GetString("FbLoginFailed", resourceCulture);
            }
        }

        public static String FbUploadCancel
        {
            get
            {
                return ResourceManager.GetString("FbUploadCancel", resourceCulture);
            }
        }

        public static String FbUploadCancelled
        {
            get
            {
                return ResourceManager.GetString("FbUploadCancelled", resourceCulture);
            }
        }

        /// <summary>
        /// A failed package lookup for this key produces String.Empty with IsValidMatch false.
        /// </summary>
        public static String FbUploadCheckingLimits
        {
            get
            {
                return ResourceManager.GetString("FbUploadCheckingLimits", resourceCulture);
            }
        }

        public static String FbUploadCheckingLimitsFailed
        {
            get
            {
                return ResourceManager.GetString("FbUploadCheckingLimitsFailed", resourceCulture);
            }
        }

        public static String FbUploadedClose
        {
            get
            {
                return ResourceManager.GetString("FbUploadedClose", resourceCulture);
            }
        }

        /// <summary>
        /// Each FbUploaded key holds its own text; none is derived from the others.
        /// </summary>
        public static String FbUploadedMail
        {
            get
            {
                return ResourceManager.GetString("FbUploadedMail", resourceCulture);
            }
        }

        public static String FbUploadedMessage
        {
            get
            {
                return ResourceManager.GetString("FbUploadedMessage", resourceCulture);
            }
        }

        public static String FbUploadFailed
        {
            get
            {
                return ResourceManager.GetString("FbUploadFailed", resourceCulture);
            }
        }

        public static String FbUploading
        {
            get
            {
                return ResourceManager.GetString("FbUploading", resourceCulture);
            }
        }

        public static String FbUploadLimitsReached
        {
            get
            {
                return ResourceManager.GetString("FbUploadLimitsReached", resourceCulture);
            }
        }

        public static String FriendSubject
        {
            get
            {
                return ResourceManager.GetString("FriendSubject", resourceCulture);
            }
        }

        public static String GettingAddons
        {
            get
            {
                return ResourceManager.GetString("GettingAddons", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as a string. Turning it into a size is up to the caller, which also gets
        /// String.Empty if no source resolves the key.
        /// </summary>
        public static String GridButtonSize
        {
            get
            {
                return ResourceManager.GetString("GridButtonSize", resourceCulture);
            }
        }

        public static String GridClose
        {
            get
            {
                return ResourceManager.GetString("GridClose", resourceCulture);
            }
        }

        public static String GridTitle
        {
            get
            {
                return ResourceManager.GetString("GridTitle", resourceCulture);
            }
        }

        public static String Hide
        {
            get
            {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }

        /// <summary>
        /// Culture-specific text arrives only through the lookup chain; this property does not read
        /// CultureInfo itself.
        /// </summary>
        public static String HowOldAreYou
        {
            get
            {
                return ResourceManager.GetString("HowOldAreYou", resourceCulture);
            }
        }

        public static String IapPackUnlimited
        {
            get
            {
                return ResourceManager.GetString("IapPackUnlimited", resourceCulture);
            }
        }

        public static String ImageUploadedToFacebook
        {
            get
            {
                return ResourceManager.GetString("ImageUploadedToFacebook", resourceCulture);
            }
        }

        public static String ImageUploading
        {
            get
            {
                return ResourceManager.GetString("ImageUploading", resourceCulture);
            }
        }

        public static String INeedMicrophoneAccess
        {
            get
            {
                return ResourceManager.GetString("INeedMicrophoneAccess", resourceCulture);
            }
        }

        /// <summary>
        /// The key is used exactly as written, capitalisation included, when building the resource
        /// name.
        /// </summary>
        public static String InfoO7link
        {
            get
            {
                return ResourceManager.GetString("InfoO7link", resourceCulture);
            }
        }

        /// <summary>
        /// Resolved like the other Info keys, under the shared prefix and one entry per key.
        /// </summary>
        public static String InfoPrivacyPolicyEULA
        {
            get
            {
                return ResourceManager.GetString("InfoPrivacyPolicyEULA", resourceCulture);
            }
        }

        public static String InfoWebButtonAchievements
        {
            get
            {
                return ResourceManager.GetString("InfoWebButtonAchievements", resourceCulture);
            }
        }

        public static String InfoWebButtonHowToPlay
        {
            get
            {
                return ResourceManager.GetString("InfoWebButtonHowToPlay", resourceCulture);
            }
        }

        public static String InfoWebButtonStore
        {
            get
            {
                return ResourceManager.GetString("InfoWebButtonStore", resourceCulture);
            }
        }

        public static String InfoWebButtonWebsite
        {
            get
            {
                return ResourceManager.GetString("InfoWebButtonWebsite", resourceCulture);
            }
        }

        public static String InstructionsSwitchThis
        {
            get
            {
                return ResourceManager.GetString("InstructionsSwitchThis", resourceCulture);
            }
        }

        public static String ListenSummary
        {
            get
            {
                return ResourceManager.GetString("ListenSummary", resourceCulture);
            }
        }

        public static String ListenTitle
        {
            get
            {
                return ResourceManager.GetString("ListenTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Being static, the value is the same for every caller at a given moment; there is no
        /// per-instance override.
        /// </summary>
        public static String Loading
        {
            get
            {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }

        public static String MoreSettings
        {
            get
            {
                return ResourceManager.GetString("MoreSettings", resourceCulture);
            }
        }

        /// <summary>
        /// A different key from CapsNo, RateNo and DownloadNo, and it can be localized differently.
        /// </summary>
        public static String No
        {
            get
            {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static String NoAds
        {
            get
            {
                return ResourceManager.GetString("NoAds", resourceCulture);
            }
        }

        /// <summary>
        /// The Noads keys differ from NoAds only by case, so each is a separate literal key.
        /// </summary>
        public static String NoadsBuyDialog
        {
            get
            {
                return ResourceManager.GetString("NoadsBuyDialog", resourceCulture);
            }
        }

        public static String NoadsInstructions
        {
            get
            {
                return ResourceManager.GetString("NoadsInstructions", resourceCulture);
            }
        }

        public static String NoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("NoInternetConnection", resourceCulture);
            }
        }

        public static String NotificationFree
        {
            get
            {
                return ResourceManager.GetString("NotificationFree", resourceCulture);
            }
        }

        public static String Notifications
        {
            get
            {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }

        /// <summary>
        /// The dialog text and dialog title keys are separate, and so are the summary and title
        /// keys further down.
        /// </summary>
        public static String NotificationsDialog
        {
            get
            {
                return ResourceManager.GetString("NotificationsDialog", resourceCulture);
            }
        }

        public static String NotificationsDialogTitle
        {
            get
            {
                return ResourceManager.GetString("NotificationsDialogTitle", resourceCulture);
            }
        }

        public static String NotificationsSummary
        {
            get
            {
                return ResourceManager.GetString("NotificationsSummary", resourceCulture);
            }
        }

        public static String NotificationsTitle
        {
            get
            {
                return ResourceManager.GetString("NotificationsTitle", resourceCulture);
            }
        }

        /// <summary>
        /// If the package lookup fails for this key and there is no master manager, the property
        /// returns String.Empty.
        /// </summary>
        public static String OfferErrorLabel
        {
            get
            {
                return ResourceManager.GetString("OfferErrorLabel", resourceCulture);
            }
        }

        public static String OfferInstructions
        {
            get
            {
                return ResourceManager.GetString("OfferInstructions", resourceCulture);
            }
        }

        public static String OffersDownloading
        {
            get
            {
                return ResourceManager.GetString("OffersDownloading", resourceCulture);
            }
        }

        /// <summary>
        /// A longer key than OffersDownloading, and a distinct resource entry.
        /// </summary>
        public static String OffersDownloadingOffers
        {
            get
            {
                return ResourceManager.GetString("OffersDownloadingOffers", resourceCulture);
            }
        }

        public static String OffersEarnPoints
        {
            get
            {
                return ResourceManager.GetString("OffersEarnPoints", resourceCulture);
            }
        }

        public static String OffersHeaderDescription
        {
            get
            {
                return ResourceManager.GetString("OffersHeaderDescription", resourceCulture);
            }
        }

        public static String OffersHeaderTitle
        {
            get
            {
                return ResourceManager.GetString("OffersHeaderTitle", resourceCulture);
            }
        }

        public static String OffersNoOffersAvailable
        {
            get
            {
                return ResourceManager.GetString("OffersNoOffersAvailable", resourceCulture);
            }
        }

        /// <summary>
        /// A different key from Yes and CapsYes; each confirmation word is stored on its own.
        /// </summary>
        public static String Ok
        {
            get
            {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        public static String Pending
        {
            get
            {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }

        public static String PirateClose
        {
            get
            {
                return ResourceManager.GetString("PirateClose", resourceCulture);
            }
        }

        /// <summary>
        /// The title, message and close keys for this dialog are looked up independently.
        /// </summary>
        public static String PirateMessage
        {
            get
            {
                return ResourceManager.GetString("PirateMessage", resourceCulture);
            }
        }

        public static String PirateTitle
        {
            get
            {
                return ResourceManager.GetString("PirateTitle", resourceCulture);
            }
        }

        public static String PlusNoAds
        {
            get
            {
                return ResourceManager.GetString("PlusNoAds", resourceCulture);
            }
        }

        /// <summary>
        /// The Preferences keys resolve the same way as user-facing text; there is no separate
        /// branch for them.
        /// </summary>
        public static String PreferencesDebugSummary
        {
            get
            {
                return ResourceManager.GetString("PreferencesDebugSummary", resourceCulture);
            }
        }

        public static String PreferencesDebugTitle
        {
            get
            {
                return ResourceManager.GetString("PreferencesDebugTitle", resourceCulture);
            }
        }

        public static String PrivacyPolicy
        {
            get
            {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }

        public static String ProceedInstructions
        {
            get
            {
                return ResourceManager.GetString("ProceedInstructions", resourceCulture);
            }
        }

        /// <summary>
        /// The three Promo keys are separate entries with no shared fallback.
        /// </summary>
        public static String PromoFree
        {
            get
            {
                return ResourceManager.GetString("PromoFree", resourceCulture);
            }
        }

        public static String PromoNoads
        {
            get
            {
                return ResourceManager.GetString("PromoNoads", resourceCulture);
            }
        }

        public static String PromoPaid
        {
            get
            {
                return ResourceManager.GetString("PromoPaid", resourceCulture);
            }
        }

        public static String PublishMenuClose
        {
            get
            {
                return ResourceManager.GetString("PublishMenuClose", resourceCulture);
            }
        }

        /// <summary>
        /// The PublishMenu keys are listed alphabetically, not in any on-screen order, and the
        /// order has no effect on lookup.
        /// </summary>
        public static String PublishMenuDelete
        {
            get
            {
                return ResourceManager.GetString("PublishMenuDelete", resourceCulture);
            }
        }

        public static String PublishMenuEmail
        {
            get
            {
                return ResourceManager.GetString("PublishMenuEmail", resourceCulture);
            }
        }

        public static String PublishMenuFacebook
        {
            get
            {
                return ResourceManager.GetString("PublishMenuFacebook", resourceCulture);
            }
        }

        public static String PublishMenuMms
        {
            get
            {
                return ResourceManager.GetString("PublishMenuMms", resourceCulture);
            }
        }

        /// <summary>
        /// Distinct from PublishMenuMms despite the shared stem; each key names its own resource.
        /// </summary>
        public static String PublishMenuMmsIntent
        {
            get
            {
                return ResourceManager.GetString("PublishMenuMmsIntent", resourceCulture);
            }
        }

        public static String PublishMenuPlay
        {
            get
            {
                return ResourceManager.GetString("PublishMenuPlay", resourceCulture);
            }
        }

        public static String PublishMenuSdcard
        {
            get
            {
                return ResourceManager.GetString("PublishMenuSdcard", resourceCulture);
            }
        }

        /// <summary>
        /// The dialog and toast variants are separate keys alongside PublishMenuSdcard.
        /// </summary>
        public static String PublishMenuSdcardDialog
        {
            get
            {
                return ResourceManager.GetString("PublishMenuSdcardDialog", resourceCulture);
            }
        }

        public static String PublishMenuSdcardToast
        {
            get
            {
                return ResourceManager.GetString("PublishMenuSdcardToast", resourceCulture);
            }
        }

        public static String PublishMenuYoutube
        {
            get
            {
                return ResourceManager.GetString("PublishMenuYoutube", resourceCulture);
            }
        }

        public static String PurchaseInstructions
        {
            get
            {
                return ResourceManager.GetString("PurchaseInstructions", resourceCulture);
            }
        }

        public static String RateButton
        {
            get
            {
                return ResourceManager.GetString("RateButton", resourceCulture);
            }
        }

        /// <summary>
        /// The Amazon-suffixed variants are separate keys. The lookup here does not choose between
        /// them; the caller picks which property to read.
        /// </summary>
        public static String RateCanYouAlsoRateIt
        {
            get
            {
                return ResourceManager.GetString("RateCanYouAlsoRateIt", resourceCulture);
            }
        }

        public static String RateCanYouAlsoRateItAmazon
        {
            get
            {
                return ResourceManager.GetString("RateCanYouAlsoRateItAmazon", resourceCulture);
            }
        }

        public static String RateHowMuchDoYouLike
        {
            get
            {
                return ResourceManager.GetString("RateHowMuchDoYouLike", resourceCulture);
            }
        }

        /// <summary>
        /// The plain and Amazon message keys are resolved independently.
        /// </summary>
        public static String RateMessage
        {
            get
            {
                return ResourceManager.GetString("RateMessage", resourceCulture);
            }
        }

        public static String RateMessageAmazon
        {
            get
            {
                return ResourceManager.GetString("RateMessageAmazon", resourceCulture);
            }
        }

        /// <summary>
        /// A separate key from No and CapsNo, so translations can differ per screen.
        /// </summary>
        public static String RateNo
        {
            get
            {
                return ResourceManager.GetString("RateNo", resourceCulture);
            }
        }

        public static String RateSendButton
        {
            get
            {
                return ResourceManager.GetString("RateSendButton", resourceCulture);
            }
        }

        public static String RateThanks
        {
            get
            {
                return ResourceManager.GetString("RateThanks", resourceCulture);
            }
        }

        public static String RateTitle
        {
            get
            {
                return ResourceManager.GetString("RateTitle", resourceCulture);
            }
        }

        public static String RateWhatYouDidntLike
        {
            get
            {
                return ResourceManager.GetString("RateWhatYouDidntLike", resourceCulture);
            }
        }

        public static String RateYes
        {
            get
            {
                return ResourceManager.GetString("RateYes", resourceCulture);
            }
        }

        public static String RateYourText
        {
            get
            {
                return ResourceManager.GetString("RateYourText", resourceCulture);
            }
        }

        /// <summary>
        /// Read as text like any other key. A caller that treats it as a number must handle
        /// String.Empty from an unresolved lookup.
        /// </summary>
        public static String RecorderMenuAfterUploadWeightButtons
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuAfterUploadWeightButtons", resourceCulture);
            }
        }

        /// <summary>
        /// Paired in name with the Buttons entry but looked up on its own, so the two values can be
        /// set independently.
        /// </summary>
        public static String RecorderMenuAfterUploadWeightStatus
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuAfterUploadWeightStatus", resourceCulture);
            }
        }

        public static String RecorderMenuAudioSetAsRingtone
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuAudioSetAsRingtone", resourceCulture);
            }
        }

        /// <summary>
        /// The HoldButton and Question variants of the ringtone text are three distinct keys.
        /// </summary>
        public static String RecorderMenuAudioSetAsRingtoneHoldButton
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuAudioSetAsRingtoneHoldButton", resourceCulture);
            }
        }

        public static String RecorderMenuAudioSetAsRingtoneQuestion
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuAudioSetAsRingtoneQuestion", resourceCulture);
            }
        }

        public static String RecorderMenuButtonFacebook
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonFacebook", resourceCulture);
            }
        }

        public static String RecorderMenuButtonGallery
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonGallery", resourceCulture);
            }
        }

        /// <summary>
        /// The Photos and Video variants are separate from RecorderMenuButtonGallery and from each
        /// other.
        /// </summary>
        public static String RecorderMenuButtonGalleryPhotos
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonGalleryPhotos", resourceCulture);
            }
        }

        public static String RecorderMenuButtonGalleryVideo
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonGalleryVideo", resourceCulture);
            }
        }

        public static String RecorderMenuButtonMail
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonMail", resourceCulture);
            }
        }

        public static String RecorderMenuButtonMms
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonMms", resourceCulture);
            }
        }

        public static String RecorderMenuButtonPlay
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonPlay", resourceCulture);
            }
        }

        public static String RecorderMenuButtonRingtone
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonRingtone", resourceCulture);
            }
        }

        public static String RecorderMenuButtonYoutube
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuButtonYoutube", resourceCulture);
            }
        }

        public static String RecorderMenuConvertingAudio
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingAudio", resourceCulture);
            }
        }

        /// <summary>
        /// The FailedText and FailedTitle keys for audio mirror those for video, but all four are
        /// separate entries.
        /// </summary>
        public static String RecorderMenuConvertingAudioFailedText
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingAudioFailedText", resourceCulture);
            }
        }

        public static String RecorderMenuConvertingAudioFailedTitle
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingAudioFailedTitle", resourceCulture);
            }
        }

        public static String RecorderMenuConvertingVideo
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingVideo", resourceCulture);
            }
        }

        public static String RecorderMenuConvertingVideoFailedText
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingVideoFailedText", resourceCulture);
            }
        }

        public static String RecorderMenuConvertingVideoFailedTitle
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuConvertingVideoFailedTitle", resourceCulture);
            }
        }

        public static String RecorderMenuFacebookUploadButton
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuFacebookUploadButton", resourceCulture);
            }
        }

        /// <summary>
        /// Share keys are fetched on each access, with no caching between reads.
        /// </summary>
        public static String RecorderMenuShareLink
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuShareLink", resourceCulture);
            }
        }

        public static String RecorderMenuShareTo
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuShareTo", resourceCulture);
            }
        }

        public static String RecorderMenuUploadingVideoToFacebook
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuUploadingVideoToFacebook", resourceCulture);
            }
        }

        public static String RecorderMenuUploadingVideoToYoutube
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuUploadingVideoToYoutube", resourceCulture);
            }
        }

        public static String RecorderMenuVideoSavedToGallery
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuVideoSavedToGallery", resourceCulture);
            }
        }

        public static String RecorderMenuYoutubeUploadButton
        {
            get
            {
                return ResourceManager.GetString("RecorderMenuYoutubeUploadButton", resourceCulture);
            }
        }

        public static String RecycleInProgress
        {
            get
            {
                return ResourceManager.GetString("RecycleInProgress", resourceCulture);
            }
        }

        public static String ReminderOfferDay
        {
            get
            {
                return ResourceManager.GetString("ReminderOfferDay", resourceCulture);
            }
        }

        /// <summary>
        /// Parsed by FlowDirection above. The text must spell an enum member name such as
        /// RightToLeft; any other text, including String.Empty from a missing key, gives
        /// LeftToRight.
        /// </summary>
        public static String ResourceFlowDirection
        {
            get
            {
                return ResourceManager.GetString("ResourceFlowDirection", resourceCulture);
            }
        }

        /// <summary>
        /// Only returned to callers. RequestString grades matches by the Language qualifier of the
        /// chosen resource and does not read this value.
        /// </summary>
        public static String ResourceLanguage
        {
            get
            {
                return ResourceManager.GetString("ResourceLanguage", resourceCulture);
            }
        }

        public static String Retry
        {
            get
            {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        /// <summary>
        /// The stored value is text. Any numeric use, and handling of the String.Empty fallback, is
        /// left to the caller.
        /// </summary>
        public static String ScaleFactor
        {
            get
            {
                return ResourceManager.GetString("ScaleFactor", resourceCulture);
            }
        }

        public static String SdCardMissing
        {
            get
            {
                return ResourceManager.GetString("SdCardMissing", resourceCulture);
            }
        }

        public static String Send
        {
            get
            {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }

        public static String Settings
        {
            get
            {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static String Share
        {
            get
            {
                return ResourceManager.GetString("Share", resourceCulture);
            }
        }

        /// <summary>
        /// The fail and success keys are separate entries, so one can be localized while the other
        /// falls back.
        /// </summary>
        public static String SharingListPostcardSaveFail
        {
            get
            {
                return ResourceManager.GetString("SharingListPostcardSaveFail", resourceCulture);
            }
        }

        public static String SharingListPostcardSaveSuccess
        {
            get
            {
                return ResourceManager.GetString("SharingListPostcardSaveSuccess", resourceCulture);
            }
        }

        /// <summary>
        /// The image and video variants are distinct keys.
        /// </summary>
        public static String SharingNotAvailableImage
        {
            get
            {
                return ResourceManager.GetString("SharingNotAvailableImage", resourceCulture);
            }
        }

        public static String SharingNotAvailableVideo
        {
            get
            {
                return ResourceManager.GetString("SharingNotAvailableVideo", resourceCulture);
            }
        }

        /// <summary>
        /// The Subscribe keys resolve one at a time; the dialog and body texts do not depend on
        /// each other.
        /// </summary>
        public static String SubscribeBody
        {
            get
            {
                return ResourceManager.GetString("SubscribeBody", resourceCulture);
            }
        }

        public static String SubscribeDialog
        {
            get
            {
                return ResourceManager.GetString("SubscribeDialog", resourceCulture);
            }
        }

        public static String SubscribeDialogTitle
        {
            get
            {
                return ResourceManager.GetString("SubscribeDialogTitle", resourceCulture);
            }
        }

        public static String SubscribeTitle
        {
            get
            {
                return ResourceManager.GetString("SubscribeTitle", resourceCulture);
            }
        }

        public static String SuperstarTitle
        {
            get
            {
                return ResourceManager.GetString("SuperstarTitle", resourceCulture);
            }
        }

        /// <summary>
        /// SwitchOff and SwitchOn are independent keys; a missing one leaves only that label empty.
        /// </summary>
        public static String SwitchOff
        {
            get
            {
                return ResourceManager.GetString("SwitchOff", resourceCulture);
            }
        }

        public static String SwitchOn
        {
            get
            {
                return ResourceManager.GetString("SwitchOn", resourceCulture);
            }
        }

        public static String TransactionCannotBeCompleted
        {
            get
            {
                return ResourceManager.GetString("TransactionCannotBeCompleted", resourceCulture);
            }
        }

        public static String Update
        {
            get
            {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        public static String UploadFailed
        {
            get
            {
                return ResourceManager.GetString("UploadFailed", resourceCulture);
            }
        }

        public static String UploadingVideo
        {
            get
            {
                return ResourceManager.GetString("UploadingVideo", resourceCulture);
            }
        }

        /// <summary>
        /// The list labels are fetched fresh on every read, like every other property here.
        /// </summary>
        public static String VideoGalleryListNew
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryListNew", resourceCulture);
            }
        }

        public static String VideoGalleryListTop
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryListTop", resourceCulture);
            }
        }

        public static String VideoGalleryNoYoutubeApp
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryNoYoutubeApp", resourceCulture);
            }
        }

        public static String VideoGalleryPrefsSummary
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryPrefsSummary", resourceCulture);
            }
        }

        public static String VideoGalleryPrefsTitle
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryPrefsTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The Report keys are separate entries from the PrefsSummary and PrefsTitle keys above
        /// them.
        /// </summary>
        public static String VideoGalleryReportHoldButton
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryReportHoldButton", resourceCulture);
            }
        }

        public static String VideoGalleryReportVideoQuestion
        {
            get
            {
                return ResourceManager.GetString("VideoGalleryReportVideoQuestion", resourceCulture);
            }
        }

        public static String Views
        {
            get
            {
                return ResourceManager.GetString("Views", resourceCulture);
            }
        }

        public static String ViolenceTitle
        {
            get
            {
                return ResourceManager.GetString("ViolenceTitle", resourceCulture);
            }
        }

        public static String WaitingForDownload
        {
            get
            {
                return ResourceManager.GetString("WaitingForDownload", resourceCulture);
            }
        }

        /// <summary>
        /// The WardrobeButtonsLine keys are each their own entry; the Error variants share only the
        /// prefix in their names.
        /// </summary>
        public static String WardrobeButtonsLineBuyFor
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineBuyFor", resourceCulture);
            }
        }

        public static String WardrobeButtonsLineErrorDownload
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineErrorDownload", resourceCulture);
            }
        }

        public static String WardrobeButtonsLineErrorFreeSpace
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineErrorFreeSpace", resourceCulture);
            }
        }

        public static String WardrobeButtonsLineErrorInstall
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineErrorInstall", resourceCulture);
            }
        }

        public static String WardrobeButtonsLineErrorPurchase
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineErrorPurchase", resourceCulture);
            }
        }

        public static String WardrobeButtonsLineHoldRecycleButton
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineHoldRecycleButton", resourceCulture);
            }
        }

        /// <summary>
        /// A longer key than WardrobeButtonsLineHoldRecycleButton, resolved separately from it.
        /// </summary>
        public static String WardrobeButtonsLineHoldRecycleButtonSell
        {
            get
            {
                return ResourceManager.GetString("WardrobeButtonsLineHoldRecycleButtonSell", resourceCulture);
            }
        }

        /// <summary>
        /// The WardrobeBuyGc keys are used exactly as written when building the resource name.
        /// </summary>
        public static String WardrobeBuyGcFree
        {
            get
            {
                return ResourceManager.GetString("WardrobeBuyGcFree", resourceCulture);
            }
        }

        public static String WardrobeBuyGcJustAMoment
        {
            get
            {
                return ResourceManager.GetString("WardrobeBuyGcJustAMoment", resourceCulture);
            }
        }

        public static String WardrobeBuyGcSubscribe
        {
            get
            {
                return ResourceManager.GetString("WardrobeBuyGcSubscribe", resourceCulture);
            }
        }

        public static String WardrobeBuyGcYouHave
        {
            get
            {
                return ResourceManager.GetString("WardrobeBuyGcYouHave", resourceCulture);
            }
        }

        /// <summary>
        /// The header keys for the wardrobe are three separate resources.
        /// </summary>
        public static String WardrobeHeaderButtonGetMore
        {
            get
            {
                return ResourceManager.GetString("WardrobeHeaderButtonGetMore", resourceCulture);
            }
        }

        public static String WardrobeHeaderOffers
        {
            get
            {
                return ResourceManager.GetString("WardrobeHeaderOffers", resourceCulture);
            }
        }

        public static String WardrobeHeaderWardrobe
        {
            get
            {
                return ResourceManager.GetString("WardrobeHeaderWardrobe", resourceCulture);
            }
        }

        public static String WardrobeItemsEmpty
        {
            get
            {
                return ResourceManager.GetString("WardrobeItemsEmpty", resourceCulture);
            }
        }

        /// <summary>
        /// The Childmode variant of the empty-list text is a distinct key from WardrobeItemsEmpty.
        /// </summary>
        public static String WardrobeItemsEmptyChildmode
        {
            get
            {
                return ResourceManager.GetString("WardrobeItemsEmptyChildmode", resourceCulture);
            }
        }

        public static String WardrobeOffersHeaderDescription
        {
            get
            {
                return ResourceManager.GetString("WardrobeOffersHeaderDescription", resourceCulture);
            }
        }

        public static String Warning
        {
            get
            {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        public static String WhatYear
        {
            get
            {
                return ResourceManager.GetString("WhatYear", resourceCulture);
            }
        }

        /// <summary>
        /// A different key from Ok, CapsYes and RateYes.
        /// </summary>
        public static String Yes
        {
            get
            {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        /// <summary>
        /// Each Yt field label and its hint are separate keys, so the hint can be missing while the
        /// label resolves.
        /// </summary>
        public static String YtFieldDescription
        {
            get
            {
                return ResourceManager.GetString("YtFieldDescription", resourceCulture);
            }
        }

        public static String YtFieldDescriptionHint
        {
            get
            {
                return ResourceManager.GetString("YtFieldDescriptionHint", resourceCulture);
            }
        }

        public static String YtFieldPassword
        {
            get
            {
                return ResourceManager.GetString("YtFieldPassword", resourceCulture);
            }
        }

        public static String YtFieldPasswordHint
        {
            get
            {
                return ResourceManager.GetString("YtFieldPasswordHint", resourceCulture);
            }
        }

        /// <summary>
        /// Looked up like the field keys, with the same master-then-package order.
        /// </summary>
        public static String YtFieldsMissingMessage
        {
            get
            {
                return ResourceManager.GetString("YtFieldsMissingMessage", resourceCulture);
            }
        }

        public static String YtFieldTitle
        {
            get
            {
                return ResourceManager.GetString("YtFieldTitle", resourceCulture);
            }
        }

        public static String YtFieldUsername
        {
            get
            {
                return ResourceManager.GetString("YtFieldUsername", resourceCulture);
            }
        }

        public static String YtFieldUsernameHint
        {
            get
            {
                return ResourceManager.GetString("YtFieldUsernameHint", resourceCulture);
            }
        }

        public static String YtLinkMyAccount
        {
            get
            {
                return ResourceManager.GetString("YtLinkMyAccount", resourceCulture);
            }
        }

        public static String YtMissingUsername
        {
            get
            {
                return ResourceManager.GetString("YtMissingUsername", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as text; no account state is consulted here, only the resource lookup.
        /// </summary>
        public static String YtNotLinked
        {
            get
            {
                return ResourceManager.GetString("YtNotLinked", resourceCulture);
            }
        }

        public static String YtUploadButton
        {
            get
            {
                return ResourceManager.GetString("YtUploadButton", resourceCulture);
            }
        }

        public static String YtUploadedClose
        {
            get
            {
                return ResourceManager.GetString("YtUploadedClose", resourceCulture);
            }
        }

        public static String YtUploadedMail
        {
            get
            {
                return ResourceManager.GetString("YtUploadedMail", resourceCulture);
            }
        }

        public static String YtUploadedMessage
        {
            get
            {
                return ResourceManager.GetString("YtUploadedMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Both Yt post keys are distinct entries under the shared prefix.
        /// </summary>
        public static String YtUploadedNotPublishedToFbWall
        {
            get
            {
                return ResourceManager.GetString("YtUploadedNotPublishedToFbWall", resourceCulture);
            }
        }

        public static String YtUploadedPostToFb
        {
            get
            {
                return ResourceManager.GetString("YtUploadedPostToFb", resourceCulture);
            }
        }

        public static String YtUploadFailed
        {
            get
            {
                return ResourceManager.GetString("YtUploadFailed", resourceCulture);
            }
        }

        /// <summary>
        /// The Auth and Captcha variants are separate keys from YtUploadFailed.
        /// </summary>
        public static String YtUploadFailedAuth
        {
            get
            {
                return ResourceManager.GetString("YtUploadFailedAuth", resourceCulture);
            }
        }

        public static String YtUploadFailedCaptcha
        {
            get
            {
                return ResourceManager.GetString("YtUploadFailedCaptcha", resourceCulture);
            }
        }

        /// <summary>
        /// Like every property in this region, it returns String.Empty when the key is missing from
        /// both sources.
        /// </summary>
        public static String YtUploadingCancelled
        {
            get
            {
                return ResourceManager.GetString("YtUploadingCancelled", resourceCulture);
            }
        }
        #endregion
    }
}
