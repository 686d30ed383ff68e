/*
 * Builds a banner by creating an Image, asking the ad server for a JSON ad description keyed by ad
 * id, device and app data, then downloading the referenced image and assigning it to that Image on
 * the UI thread. Two settings kept in isolated storage choose between the development, fallback
 * and normal server URLs. Tapping opens the ad's action URI only once a successfully parsed ad is
 * stored. Clean drops the current image and ad, so a download still in flight finds a different
 * image and is discarded. Outcomes are reported through OnAdRecieved, OnNoAd, OnAdError and
 * OnAdEngaged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;

namespace Renrebex.Ads.Banners {

	public class O7AdProvider : Banner {

		protected static readonly string TAG = "O7AdProvider";

		// API call parameters
		protected internal const string REQUEST_AD = "{serverUrl}/ad/ad.jsp";
		protected internal const string URL_PARAM_SERVER_URL = "serverUrl";
		protected internal const string PARAM_DEVICE_UID = "uid";
		protected internal const string PARAM_PUZZLE_ID = "puzzleId";
		protected internal const string PARAM_APP_ID = "appid";
		protected internal const string PARAM_COUNTRY_CODE = "cc";
		protected internal const string PARAM_LANGUAGE_CODE = "lc";
		protected internal const string PARAM_APP_VERSION = "v";
		protected internal const string PARAM_SCREEN_WIDTH = "width";
		protected internal const string PARAM_SCREEN_HEIGHT = "height";
		protected internal const string PARAM_CHILD_MODE = "cm";
		protected internal const string PARAM_PLATFORM = "platform";
		protected internal const string PARAM_AD_WIDTH = "w";
		protected internal const string PARAM_AD_HEIGHT = "h";

		// Lifecycle
		private Image bannerImg;

		private O7ImageAd o7ImageAd;

		// Banner properties
		public override BannerType BannerType {
			get {
				return BannerType.O7AdProvider;
			}
		}

		/// <summary>
		/// Dev mode takes priority over fallback. For example, dev false and fallback true gives
		/// ServerFallbackUrl, and with both false the regular ServerUrl is used.
		/// </summary>
		private string ServerBaseUrl {
			get {
				if (setting_IsDevServerMode.Value) {
					return this.AdManager.AppData.DevelopmentServerUrl;
				} else {
					if (setting_IsFallbackServerActive.Value) {
						return this.AdManager.AppData.ServerFallbackUrl;
					}
					return this.AdManager.AppData.ServerUrl;
				}
			}
		}

		protected internal const string SETTING_DEVEL_MODE = "IsDevelModeActive";
		/// <summary>
		/// Static, so all instances share the same setting. It reads false when nothing is stored.
		/// </summary>
		private static readonly IsolatedStorageProperty<bool> setting_IsDevServerMode = new IsolatedStorageProperty<bool>(SETTING_DEVEL_MODE, false);

		protected internal const string SETTING_FALLBACK_SERVER_ACTIVE = "IsOnFallbackUrlSetting";
		private static readonly IsolatedStorageProperty<bool> setting_IsFallbackServerActive = new IsolatedStorageProperty<bool>(SETTING_FALLBACK_SERVER_ACTIVE, false);
		// Constructors

		public O7AdProvider () : base() {
		}

		public O7AdProvider (AdManager adManager) : base(adManager) {
		}

		/// <summary>
		/// Request a new view (FrameworkElement) from the adProvider.
		/// </summary>
		/// <returns>The finished ad view.</returns>
		public override FrameworkElement RequestNewElement (string adId) {
			// Create banner & attach a callback on tapping
			bannerImg = new Image();
			// The handler reads o7ImageAd at tap time, so taps before the JSON has parsed do
			// nothing.
			bannerImg.Tapped += bannerImg_Tap;
			// Request & show ad
			RequestAd(adId);
			// Display the loading banner until ad loads
			return bannerImg;
		}

		public override FrameworkElement RequestNewElement () {
			return RequestNewElement(BannerType.O7AdProvider.GetDescription());
		}

		/// <summary>
		/// Request an (image) ad.
		/// </summary>
		async private void RequestAd (string adId) {
			// Captures the image this request belongs to. It is compared later so that a late
			// result cannot overwrite a newer banner after RequestNewElement is called again or
			// Clean runs.
			Image targetImg = this.bannerImg;

			// Download json
			var parameters = new Dictionary<string, string> ();
			// The key matches the {serverUrl} placeholder in REQUEST_AD, so the chosen base URL
			// becomes part of the request path.
			parameters.Add (URL_PARAM_SERVER_URL, this.ServerBaseUrl);
			Url adRequestUrl = new Url (REQUEST_AD, parameters);
			// The requested ad size is fixed at 320x50 whatever the screen resolution, and child
			// mode is always sent as false.
			adRequestUrl.SetParameter (PARAM_DEVICE_UID, DeviceManager.Current.UID)
			            .SetParameter (PARAM_PUZZLE_ID, adId)
						.SetParameter (PARAM_APP_ID, this.AdManager.AppData.ApplicationId)
						.SetParameter (PARAM_COUNTRY_CODE, DeviceManager.Current.TwoLetterRegion)
						.SetParameter (PARAM_LANGUAGE_CODE, DeviceManager.Current.TwoLetterLanguage)
						.SetParameter (PARAM_APP_VERSION, this.AdManager.AppData.ApplicationVersion)
						.SetParameter (PARAM_SCREEN_WIDTH, DeviceManager.Current.PhysicalScreenResolution.Width)
						.SetParameter (PARAM_SCREEN_HEIGHT, DeviceManager.Current.PhysicalScreenResolution.Height)
						.SetParameter (PARAM_CHILD_MODE, false)
						.SetParameter (PARAM_PLATFORM, DeviceManager.Current.OSType.ToString())
			            .SetParameter (PARAM_AD_WIDTH, "320")
			            .SetParameter (PARAM_AD_HEIGHT, "50");

			// ConfigureAwait(false) lets the continuation run off the UI thread, which is why the
			// bitmap is built inside CallOnUI below.
			var adJsonResponse = await RestCall.GetStringAsync(adRequestUrl, this.AdManager.AppData.UserAgent).ConfigureAwait (false);
			if (adJsonResponse.Exception != null) {
				Logger.DebugT (TAG, "JSON download request failed", adJsonResponse.Exception);
				OnAdError ("JSON download request failed: " + adJsonResponse.Exception);
				return;
			}

			Logger.DebugT (TAG, "JSON downloaded.");

			// The field is assigned before the parse check, so a failed parse still replaces any
			// earlier ad, and the tap handler then ignores it.
			o7ImageAd = new O7ImageAd (adJsonResponse.ResponseData);
			if (o7ImageAd.ParseError) {

				// Handle no-ad response
				if (o7ImageAd.ParseErrorMessage == "no ad") {
					Logger.DebugT (TAG, "No ad");
					OnNoAd ();
				} else {
					Logger.DebugT (TAG, "JSON parse error", o7ImageAd.ParseErrorMessage);
					OnAdError ("JSON parse error: " + o7ImageAd.ParseErrorMessage);
				}
				return;
			}

			// Download image
			var adImgResponse = await RestCall.GetStreamAsync (new Url (o7ImageAd.ImageUrlString), this.AdManager.AppData.UserAgent).ConfigureAwait (false);
			// A missing stream also counts as a failure, in which case Exception may be null and
			// the message ends with nothing after the colon.
			if (adImgResponse.Exception != null || adImgResponse.ResponseStream == null) {
				OnAdError ("Image download request failed: " + adImgResponse.Exception);
				return;
			}
			// The response is copied into memory so it can be rewound to position 0 before
			// BitmapImage reads it.
			MemoryStream ms = new MemoryStream ();
			await adImgResponse.ResponseStream.CopyToAsync (ms);
			ms.Seek (0, SeekOrigin.Begin);

			ThreadingExtensions.CallOnUI (() => {
				// Stale responses are dropped here without raising any event.
				if (this.bannerImg != targetImg) {
					return;
				}
				BitmapImage bitmap = new BitmapImage ();
				bitmap.SetSource (ms.AsRandomAccessStream ());
	
				targetImg.Source = bitmap;

				OnAdRecieved ();
			});
		}

		// Handle tap event
		void bannerImg_Tap (object sender, TappedRoutedEventArgs e) {
			O7ImageAd ad = o7ImageAd;
			// A null or unparsed ad means there is no action URI yet, so no engagement is
			// reported.
			if (ad == null || ad.ParseError) {
				return;
			}
			Windows.System.Launcher.LaunchUriAsync (ad.ActionUri);
			OnAdEngaged ();
		}

		// Clean method
		public override void Clean () {
			// Clearing bannerImg makes any pending download fail the targetImg comparison and skip
			// OnAdRecieved.
			this.bannerImg = null;
			this.o7ImageAd = null;
		}
	}
}
