/*
 * Holds process-wide settings as static members that app code reads and may overwrite before use.
 * Two identifiers use a null-means-unset backing field, and their getters throw until a value is
 * assigned. Everything else is a public static field with a default value, covering audio,
 * listening, video, sharing, store and asset options. Nothing here synchronizes access, so each
 * value is simply whatever was last written.
 */
using Renrebex.Core.SoundProcessing;
using System;

namespace Renrebex.Core
{
    public class AppConfiguration
    {
		/// <summary>
		/// Stays null until app code assigns it. The getter treats null as not set, so assigning
		/// null puts the property back into its failing state.
		/// </summary>
		private static string applicationId = null;

        public static string ApplicationId
        {
            get
            {
                // Fails fast instead of returning null, so reading the ID before startup code sets
                // it raises InvalidOperationException at the point of use.
                if (applicationId == null)
                {
                    throw new InvalidOperationException("Application ID is not set and cannot be used. " +
                        "Set the AppConfiguration.AppliactionId in app code first.");
                }
                return applicationId;
            }
            set
            {
                applicationId = value;
            }
        }



		/// <summary>
		/// Built once, when the class is first accessed. The field is public and not readonly, so
		/// callers can replace the whole settings object.
		/// </summary>
		public static SoundProcessingSettings SoundProcessingSettings = new SoundProcessingSettings(
			6,
			15f,
			0f);

		public static int ListenDuration = 15;

		public static float NormalListenTimeout = 0.4f;
		public static float LongerListenTimeout = 3.0f;
		
		public static int AudioSampleRate = 48000;
		
		public static int AudioBitDepth = 16;

		public static String SoundDirectory = "./Assets/Sounds/";

		public static bool ForceSSPing = false;

		public static string ApplicationName = "Talking Friends";
		public static string InfoFooterYear = "2015";

		/// <summary>
		/// Follows the same null-as-unset rule as applicationId, and its getter throws until a
		/// value is set.
		/// </summary>
		private static string applicationIapPrefix = null;

        public static string ApplicationIapPrefix
        {
            get
            {
                if (applicationIapPrefix == null)
                {
                    throw new InvalidOperationException("Application IAP prefix is not set and cannot be used. " +
                        "Set the AppConfiguration.AppliactionIapPrefix in app code first.");
                }
                return applicationIapPrefix;
            }
            set
            {
                applicationIapPrefix = value;
            }
        }

		public static string VideoEndFrameName = "padding";
		public static int VideoDuration = 45000;
		/// <summary>
		/// Null by default, so any reader has to cope with no end image being configured.
		/// </summary>
		public static Uri VideoEndImageUri = null;
		public static int VideoEndFrameDuration = 3000;
		public static string VideosFolderName = "TalkingFriends";
		public static string SharedVideoFilename = "Video";

		public static string SharedPhotosFolderName = "TalkingFriends";
		public static string SharedPhotoFilename = "photo";
		public static bool HasAddons = false;

		/// <summary>
		/// The ms-appx scheme resolves against the app package's install folder, so this file has
		/// to ship inside the package.
		/// </summary>
		public static Uri YouTubeClientSecretJSONUri = new Uri("ms-appx:///Assets/client_secret.json");
        public static string[] YoutubeTags = null;

		public static bool AllowPush = false;

		public static int VirtualCurrencyThousandsExponent = 4;

		public static bool AllowWardrobe = false;

		public static int AddonIconSize = 148;

		public static String AssetsURLPrefixFallback = "http://cdn.assets.example/android/asset/";

		public static String VirtualCurrencyType = "gc";
    }
}
