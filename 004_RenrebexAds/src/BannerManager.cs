/*
 * Rotates banner ads through a prioritized list of providers. One banner is kept as the shown
 * instance and another as the one currently requesting an ad. GetNextAd picks the next provider,
 * wires its events and asks for a UI element on the UI thread while the fallback timer runs. The
 * received, no-ad, error and timeout handlers report a status through OnBanner. They then either
 * promote the requesting banner to the shown one or move on to the next provider, and each
 * refresh-timer tick also moves on. An offline banner covers the cases of no network, no providers
 * or nothing shown yet, and interstitial visibility hides the banners and later restores them.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.UI;
using Windows.UI.Xaml;
using Renrebex.Ads.Banners;
using Renrebex.Ads.Model;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Logger = Renrebex.WinUtils.Log.Logger;
using Utils = Renrebex.WinUtils.Utils;

#endregion

namespace Renrebex.Ads
{
	/// <summary>
	/// Manager class for managing ads, displayed in banners.
	/// </summary>
	public class BannerManager : Manager, INotifyPropertyChanged
	{
		#region Fields

		private static readonly string TAG = typeof (BannerManager).ToString();
		private static readonly string SHORT_TAG = "BannerMng";
		private const int MEMORY_LIMIT = 80;
		/// <summary>
		/// Refresh period in seconds, used until Initialize applies the configured
		/// AdRefreshInterval.
		/// </summary>
		private const int DEFAULT_REFRESH_INTERVAL = 60;
		/// <summary>
		/// In test mode the refresh and fallback periods are forced to these short values (12 s and
		/// 5 s), whatever the settings say.
		/// </summary>
		private const int TEST_REFRESH_INTERVAL = 12;
		private const int TEST_FALLBACK_INTERVAL = 5;

		private AdManager adManager;
		/// <summary>
		/// Set true once a non-offline banner delivers an ad; GetNextAd reads it at the end of the
		/// list to decide between wrapping to index 0 and pausing until the next refresh tick.
		/// </summary>
		private bool providerWasActive;
		private int refreshInterval;
		private bool interstitialEventSet = false;
		/// <summary>
		/// Records that banners were active when an interstitial appeared, so they are restored
		/// only in that case.
		/// </summary>
		private bool showBannerAfterInterstitial = false;
		/// <summary>
		/// Banner currently shown; it alone carries the AdEngaged subscription.
		/// </summary>
		private Banner activeInstance;
		/// <summary>
		/// Banner whose ad request is in flight; it carries the AdReceived, AdError and NoAd
		/// subscriptions until it is cleaned.
		/// </summary>
		private Banner tempInstance;

		#endregion

		#region Properties

		public AdManager AdManager
		{
			get { return adManager; }
		}

		/// <summary>
		/// The setter raises the change under ActiveInstanceName, so bindings to the name update
		/// whenever the instance is swapped.
		/// </summary>
		private Banner ActiveInstance
		{
			get { return activeInstance; }
			set
			{
				activeInstance = value;
				NotifyPropertyChanged("ActiveInstanceName");
			}
		}

		private Banner TempInstance
		{
			get { return tempInstance; }
			set
			{
				tempInstance = value;
				NotifyPropertyChanged("TempInstanceName");
			}
		}

		public string ActiveInstanceName
		{
			get
			{
				if (ActiveInstance == null)
				{
					return string.Empty;
				}

				return ActiveInstance.Name;
			}
		}

		public string TempInstanceName
		{
			get
			{
				if (TempInstance == null)
				{
					return string.Empty;
				}

				return TempInstance.Name;
			}
		}

		/// <summary>
		/// Created in the constructor through CallOnUI; each tick abandons the current provider and
		/// moves to the next.
		/// </summary>
		protected DispatcherTimer RefreshTimer;

		private BannerControl bannerControl;

		public BannerControl BannerControl
		{
			get { return bannerControl; }
			set { bannerControl = value; }
		}

		public string OfflineBannerPath;

		#endregion


		#region Events

		public event EventHandler OfflineAdClicked;
		internal event EventHandler<bool> OnSetVisibility;
		public event EventHandler<AdBannerBqArgs> OnBanner;

		#endregion

		#region Methods

		public BannerManager(AdManager adManager)
		{
			// On a new object the field is still zero, so the timer starts at 60 s until
			// Initialize supplies the configured interval.
			if (refreshInterval == 0)
			{
				refreshInterval = DEFAULT_REFRESH_INTERVAL;
			}

			Action uiAction = () =>
			{
				RefreshTimer = new DispatcherTimer();
				RefreshTimer.Interval = TimeSpan.FromSeconds(refreshInterval);
				RefreshTimer.Tick += (s, e) =>
				{
					adManager.DebugControlLog(SHORT_TAG, "Refresh timer fired.");
					ResetToNextProvider();
				};
			};

			this.adManager = adManager;

			// Banners become visible only once the AdManager reports that its managers are
			// initialized.
			this.adManager.OnAdManagersInitialized += AdManager_OnAdManagersInitialized;
			Utils.ThreadingExtensions.CallOnUI(uiAction);
			this.BannerControl = new BannerControl(this);
			if (this.adManager.DebugControl != null)
			{
				this.adManager.DebugControl.OnTestingToggle += BannerDebug_OnTestingToggle;
			}
		}

		private void BannerDebug_OnTestingToggle(object sender, bool e)
		{
			adManager.DebugControlLog(SHORT_TAG, "Testing mode: " + (e ? "ON." : "OFF."));
			TestMode = e;
			SetTestMode(TestMode);
		}

		/// <summary>
		/// Runs once, guarded by isInitialized. It copies the provider config and priority, sets
		/// the ad label's region and reapplies both timer intervals, with test mode overriding them
		/// (refresh 12 s, fallback 5 s).
		/// </summary>
		public override void Initialize(AdSettings adSettings)
		{
			if(isInitialized)
			{
				return;
			}
			adManager.DebugControlLog(SHORT_TAG, "Initializing BannerManager", Colors.Yellow);
			AllProvidersData = adSettings.BannerProvidersConfig;
			ProviderList = adSettings.BannerProviderPriority;

			if(BannerControl != null)
			{
				// A country code from the settings wins; an empty or null one falls back to the
				// device's two-letter region.
				if(string.IsNullOrEmpty(adSettings.ClientCountryCode))
				{
					adManager.DebugControlLog(SHORT_TAG, "Region set from device: " + DeviceManager.Current.TwoLetterRegion, Colors.Blue);
					Action region = () => BannerControl.SetAdLabel(DeviceManager.Current.TwoLetterRegion);
					Utils.ThreadingExtensions.CallOnUI(region);
				}
				else
				{
					adManager.DebugControlLog(SHORT_TAG, "Region set from settings: " + adSettings.ClientCountryCode, Colors.Blue);
					Action region = () => BannerControl.SetAdLabel(adSettings.ClientCountryCode);
					Utils.ThreadingExtensions.CallOnUI(region);
				}
			}

			refreshInterval = adSettings.AdRefreshInterval;
			if(RefreshTimer != null)
			{
				Action interval = () => 
				{
					RefreshTimer.Interval = TestMode ?
												TimeSpan.FromSeconds(TEST_REFRESH_INTERVAL) :
												TimeSpan.FromSeconds(refreshInterval);
				};
				Utils.ThreadingExtensions.CallOnUI(interval);
			}
			AdLoadTimeout = adSettings.AdLoadTimeout;
			if(FallbackTimer != null)
			{
				Action interval = () => 
				{
					FallbackTimer.Interval = TestMode ?
												TimeSpan.FromSeconds(TEST_FALLBACK_INTERVAL) :
												TimeSpan.FromSeconds(AdLoadTimeout);
				};
				Utils.ThreadingExtensions.CallOnUI(interval);
			}
			isInitialized = true;
		}

		/// <summary>
		/// Showing starts rotation only when it is not already active, resuming with
		/// providerWasActive. Hiding stops it, and BannerControl is told about the change either
		/// way.
		/// </summary>
		public void SetAdVisibility(bool visible)
		{
			if(visible && !Active)
			{
				StartRotation(providerWasActive);
			}
			else if(!visible)
			{
				StopRotation();
			}
			if(BannerControl != null)
			{
				BannerControl.BannerManager_OnSetVisibility(this, visible);
			}
		}

		protected override void CallNewElementEvent(object sender, AdNewElementArgs args)
		{
			// BannerControl receives the new element before the base class raises its own event.
			if(BannerControl != null)
			{
				BannerControl.BannerManager_OnNewElement(sender, args);
			}
			base.CallNewElementEvent(sender, args);
		}

		protected override void CallAdRecievedEvent(object sender, AdEventArgs args)
		{
			if(BannerControl != null)
			{
				BannerControl.BannerManager_OnAdReceived(sender, args);
			}
			base.CallAdRecievedEvent(sender, args);
		}

		public void DisableBannerManager()
		{
			RefreshTimer.Stop();
			FallbackTimer.Stop();
			if(BannerControl != null)
			{
				BannerControl.Visibility = Visibility.Collapsed;
			}
		}

		protected override void GetNextAd()
		{
			// With nothing shown yet, an offline banner is loaded first, so the slot is never
			// empty.
			if(ActiveInstance == null)
			{
				CreateOfflineInstance();
				return;
			}

			// With no network or no providers, rotation falls back to the offline banner, and an
			// offline banner that is already shown is not recreated.
			if(!DeviceManager.Current.IsNetworkAvaliable ||
				CurrentProvidersData.Count == 0)
			{
				if(ActiveInstance.BannerType != BannerType.OfflineBanner)
				{
					CreateOfflineInstance();
				}
				return;
			}

			// Example with three providers: int.MinValue gives 0, then 1 and 2. At index 2, if
			// some provider delivered since the last wrap, the index goes back to 0. Otherwise it
			// returns to int.MinValue and the refresh timer is restarted, so the next pass waits a
			// full refresh period.
			if(CurrIndex == int.MinValue)
			{
				CurrIndex = 0;
				providerWasActive = false;
			}
			else if(CurrIndex >= CurrentProvidersData.Count - 1)
			{
				if(!providerWasActive)
				{
					CurrIndex = int.MinValue;
					Action resetRefreshTimer = () =>
					{
						RefreshTimer.Stop();
						RefreshTimer.Start();
					};
					Utils.ThreadingExtensions.CallOnUI(resetRefreshTimer);
					return;
				}
				CurrIndex = 0;
				providerWasActive = false;
			}
			else
			{
				++CurrIndex;
			}

			// An offline entry in the priority list is served by a fresh OfflineBanner rather than
			// by the listed object.
			if(((Banner) CurrentProvidersData[CurrIndex]).BannerType == BannerType.OfflineBanner)
			{
				CreateOfflineInstance();
				return;
			}

			// The previous request is detached and cleaned before the slot is reused.
			CleanTempInstance();
			TempInstance = (Banner) CurrentProvidersData[CurrIndex];
			if(!PreInitializeConditions())
			{
				return;
			};
			InitializeBanner();
		}

		/// <summary>
		/// Currently always returns true; in test mode it only flags the banner to show test ads.
		/// </summary>
		private bool PreInitializeConditions()
		{
			if(TestMode)
			{
				Logger.DebugT(TAG, TempInstance.Name + " - In test mode");
				TempInstance.ShowTestAds = true;
			}
			return true;
		}

		/// <summary>
		/// Handlers are attached before the request so no response is missed. The fallback timer
		/// starts right after the element is requested, so a provider that never answers ends in
		/// FallbackTimerFired.
		/// </summary>
		private void InitializeBanner()
		{
			if(TempInstance == null)
			{
				return;
			}

			adManager.DebugControlLog(SHORT_TAG, TempInstance.Name + ": Requesting new ad.");
			TempInstance.AdReceived += Banner_AdReceived;
			TempInstance.AdError += Instance_AdError;
			TempInstance.NoAd += Instance_NoAd;
			Action requestElement = () =>
			{
				FrameworkElement elem = TempInstance.RequestNewElement();
				TempInstance.Initialized = true;

				FallbackTimer.Start();
				CallNewElementEvent(this, new AdNewElementArgs()
				{
					AdProviderName = TempInstance.Name,
					UIElement = elem
				});
			};

			Utils.ThreadingExtensions.CallOnUI(requestElement);
		}

		/// <summary>
		/// Handlers are removed before Clean, so late events from a discarded banner do not drive
		/// rotation.
		/// </summary>
		private void CleanTempInstance()
		{
			if(TempInstance == null)
			{
				return;
			}
			TempInstance.AdReceived -= Banner_AdReceived;
			TempInstance.AdError -= Instance_AdError;
			TempInstance.NoAd -= Instance_NoAd;
			TempInstance.Clean();
			TempInstance = null;
		}

		protected override void StopTimers()
		{
			if(RefreshTimer != null)
			{
				Action uiAction = () => { RefreshTimer.Stop(); };
				Utils.ThreadingExtensions.CallOnUI(uiAction);
			}
			base.StopTimers();
		}

		/// <summary>
		/// The refresh timer is stopped first, so it cannot fire again while the base class
		/// switches providers.
		/// </summary>
		internal override void ResetToNextProvider()
		{
			Utils.ThreadingExtensions.CallOnUI(()=>RefreshTimer.Stop());
			base.ResetToNextProvider();
		}

		/// <summary>
		/// The timer is stopped and restarted so the new interval (12 s in test mode, otherwise
		/// refreshInterval) takes effect immediately.
		/// </summary>
		protected override void SetTestMode(bool testMode)
		{
			base.SetTestMode(testMode);
			Utils.ThreadingExtensions.CallOnUI(() =>
			{
				RefreshTimer.Stop();
				RefreshTimer.Interval = TestMode ?
											TimeSpan.FromSeconds(TEST_REFRESH_INTERVAL) :
											TimeSpan.FromSeconds(refreshInterval);
				RefreshTimer.Start();
			});
		}

		/// <summary>
		/// The offline banner gets the current OfflineBannerPath and then goes through the same
		/// request path as any provider.
		/// </summary>
		private void CreateOfflineInstance()
		{
			if(TempInstance != null)
			{
				CleanTempInstance();
			}
			TempInstance = new OfflineBanner(adManager);
			((OfflineBanner) TempInstance).OfflineBannerPath = OfflineBannerPath;
			InitializeBanner();
		}

		/// <summary>
		/// Clicks are forwarded as OfflineAdClicked only while the shown banner is the offline one.
		/// </summary>
		private void Banner_AdEngaged(object sender, AdEventArgs e)
		{
			if(OfflineAdClicked != null && ActiveInstance.BannerType == BannerType.OfflineBanner)
			{
				OfflineAdClicked(sender, e);
			}
		}

		/// <summary>
		/// Reports Ok with the fallback timer's elapsed time and the provider index. If rotation is
		/// active, the banner is promoted, the refresh timer starts and the fallback timer stops.
		/// An offline banner moves on at once so real providers are tried again, while a real one
		/// marks providerWasActive.
		/// </summary>
		private void Banner_AdReceived(object sender, AdEventArgs e)
		{
			if(TempInstance != null && TempInstance.BannerType != BannerType.OfflineBanner && OnBanner != null)
			{
				Logger.DebugT(TAG, "Triggering event: banner, status: ok");
				OnBanner(this, new AdBannerBqArgs()
				{
					AdProviderName = e.AdProviderName,
					AdBannerBqStatus = AdBannerBqStatus.Ok,
					Res = FallbackTimer.TimeElapsed,
					P3 = CurrIndex
				});
			}
			adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": Ad received.", Color.FromArgb(255, 0, 255, 0));
			if(Active)
			{
				CopyToActiveInstance();
				RefreshTimer.Start();
				FallbackTimer.Stop();
				CallAdRecievedEvent(sender, e);
				if(ActiveInstance.BannerType == BannerType.OfflineBanner)
				{
					BannerControl.OfflineBannerDisplayed = true;
					ResetToNextProvider();
				}
				else
				{
					BannerControl.OfflineBannerDisplayed = false;
					providerWasActive = true;
				}
			}
		}

		/// <summary>
		/// When the shown banner has the same BannerType as the new one, the shown instance is kept
		/// and the requesting one is not promoted. Otherwise the old banner is unhooked and cleaned
		/// before the swap.
		/// </summary>
		private void CopyToActiveInstance()
		{
			if(ActiveInstance != null && ActiveInstance.BannerType == TempInstance.BannerType)
			{
				return;
			}

			if(ActiveInstance != null)
			{
				ActiveInstance.AdEngaged -= Banner_AdEngaged;
				ActiveInstance.Clean();
				ActiveInstance = null;
			}
			ActiveInstance = TempInstance;
			ActiveInstance.AdEngaged += Banner_AdEngaged;
		}

		/// <summary>
		/// A no-fill is reported as FailNoFill, except for the offline banner, and rotation moves
		/// to the next provider.
		/// </summary>
		private void Instance_NoAd(object sender, AdEventArgs e)
		{
			if(TempInstance != null && TempInstance.BannerType != BannerType.OfflineBanner && OnBanner != null)
			{
				Logger.DebugT(TAG, "Triggering event: banner, status: fail-nofill");
				OnBanner(this, new AdBannerBqArgs()
				{
					AdProviderName = e.AdProviderName,
					AdBannerBqStatus = AdBannerBqStatus.FailNoFill,
					Res = FallbackTimer.TimeElapsed,
					P3 = CurrIndex
				});
			}
			adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": No ad.", Colors.Red);
			Logger.DebugT(TAG, "No ad for: " + e.AdProviderName);
			ResetToNextProvider();
		}

		/// <summary>
		/// Errors are reported as FailOther with the same index and timing data, then rotation
		/// moves on.
		/// </summary>
		private void Instance_AdError(object sender, AdErrorEventArgs e)
		{
			if(TempInstance != null && TempInstance.BannerType != BannerType.OfflineBanner && OnBanner != null)
			{
				Logger.DebugT(TAG, "Triggering event: banner, status: fail-other");
				OnBanner(this, new AdBannerBqArgs()
				{
					AdProviderName = e.AdProviderName,
					AdBannerBqStatus = AdBannerBqStatus.FailOther,
					Res = FallbackTimer.TimeElapsed,
					P3 = CurrIndex
				});
			}
			adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": Error: " + e.ErrorMessage, Colors.Red);
			Logger.DebugT(TAG, string.Format("{0} Error: {1}", e.AdProviderName, e.ErrorMessage));
			ResetToNextProvider();
		}

		/// <summary>
		/// Reports FailTimeout under the requesting banner's name, then lets the base class fall
		/// back to the next provider.
		/// </summary>
		protected override void FallbackTimerFired()
		{
			if(TempInstance != null && TempInstance.BannerType != BannerType.OfflineBanner && OnBanner != null)
			{
				Logger.DebugT(TAG, "Triggering event: banner, status: ok");
				OnBanner(this, new AdBannerBqArgs()
				{
					AdProviderName = TempInstance.Name,
					AdBannerBqStatus = AdBannerBqStatus.FailTimeout,
					Res = FallbackTimer.TimeElapsed,
					P3 = CurrIndex
				});
			}
			adManager.DebugControlLog(SHORT_TAG, TempInstance.Name + ": Fallback timer fired.");
			Logger.DebugT(TAG, TempInstance.Name + " - Fallback timer fired - fallback to next provider");
			base.FallbackTimerFired();   
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Visibility is turned on at every call, but the interstitial subscription is added at
		/// most once, guarded by interstitialEventSet.
		/// </summary>
		private void AdManager_OnAdManagersInitialized()
		{
			SetAdVisibility(true);
			if(interstitialEventSet)
			{
				return;
			}

			if(adManager.InterstitialManager != null)
			{
				adManager.InterstitialManager.InterstitialVisibilityEvent += InterstitialManager_InterstitialVisibilityEvent;
			}
			interstitialEventSet = true;
		}

		/// <summary>
		/// An interstitial appearing hides banners only when rotation is active; its disappearance
		/// restores them only in that case, and the flag is cleared.
		/// </summary>
		private void InterstitialManager_InterstitialVisibilityEvent(object sender, bool visible)
		{
			if(visible && Active)
			{
				showBannerAfterInterstitial = true;
				SetAdVisibility(false);
			}
			else if(!visible && showBannerAfterInterstitial)
			{
				SetAdVisibility(true);;
				showBannerAfterInterstitial = false;
			}
		}

		#endregion

		#region Property change

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Handlers are invoked through CallOnUI so bound UI receives the change on the UI thread.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			Utils.ThreadingExtensions.CallOnUI(()=>
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			});
		}

		#endregion
	}
}
