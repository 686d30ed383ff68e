/*
 * Abstract base for rotating ads across providers. It keeps every provider object, filters them by
 * name into the active list, and leaves the choice of each next ad to the abstract GetNextAd. A
 * dispatcher timer created on the UI thread moves on to the next provider when a load takes too
 * long. StartRotation, StopRotation and RestartRotation set Active, and app suspend and resume
 * stop or restart the timer only while Active. AllProvidersData must be set before ProviderList,
 * or the active list comes out empty.
 */
namespace Renrebex.Ads.Model {
	using System;
	using System.Collections.Generic;

	using Windows.UI.Xaml;

	using WinUtils.Utils;
	using WinUtils.Log;

	public abstract class Manager : IManager {
		//--------
		// Fields
		private static readonly string TAG = typeof(Manager).ToString();

		/// <summary>
		/// Load timeout in seconds, used as the fallback interval unless test mode is on.
		/// </summary>
		private const int DEFAULT_AD_LOAD_TIMEOUT = 10;
		//for testing fallback
		internal const Int32 TEST_FALLBACK_INTERVAL = 5;

		protected bool isInitialized = false;
		private List<string> providerList;
		private List<object> allProvidersData;

		private int loadTimeoutInterval;
		private bool testMode = false;

		protected List<object> CurrentProvidersData;
		protected int CurrIndex;
		protected AdDispatcherTimer FallbackTimer;

		//events
		internal event System.EventHandler<AdNewElementArgs> OnNewElement;
		internal event System.EventHandler<AdEventArgs> OnAdReceived;
		internal event System.EventHandler<AdErrorEventArgs> OnAdError;
		internal event System.EventHandler<bool> OnDebugLabelVisible;

		//-------------
		// Constructors

		public Manager() {
			// CurrIndex starts at int.MinValue, the same value RestartRotation writes back before
			// it asks for the next ad.
			CurrIndex = int.MinValue;
			CurrentProvidersData = new List<object>();

			providerList = new List<string>();

			Application.Current.Resuming += Current_Resuming;
			Application.Current.Suspending += Current_Suspending;

			AdLoadTimeout = DEFAULT_AD_LOAD_TIMEOUT;

			// The timer is built on the UI thread. Its interval is read here, so AdLoadTimeout has
			// to be assigned first: for example, 10 seconds by default or 5 in test mode.
			ThreadingExtensions.CallOnUI(() => {
				FallbackTimer = new AdDispatcherTimer();
				FallbackTimer.Interval = testMode ? TimeSpan.FromSeconds(TEST_FALLBACK_INTERVAL) : TimeSpan.FromSeconds(this.AdLoadTimeout);
				FallbackTimer.Tick += (s, e) => {
					FallbackTimerFired();
				};
			});
		}

		//-----------
		// Properties

		public bool TestMode {
			get {
				return testMode;
			}
			set {
				this.testMode = value;
				// SetTestMode stops the timer and changes its interval but does not start it
				// again.
				SetTestMode(value);
			}
		}

		public List<string> ProviderList {
			get {
				return providerList;
			}
			set {
				// Only names that match a provider are kept, in the caller's spelling. For
				// example, with providers A and B, setting ["a", "C"] stores ["a"], and C is only
				// logged.
				providerList = ValidateAndSetNewProviders(value);
			}
		}

		public List<object> AllProvidersData {
			get {
				return allProvidersData;
			}
			set {
				allProvidersData = value;
			}
		}

		protected bool Active {
			get;
			private set;
		}

		protected int AdLoadTimeout {
			get {
				return loadTimeoutInterval;
			}
			set {
				this.loadTimeoutInterval = value;
			}
		}

		//--------------
		// Methods

		public abstract void Initialize(AdSettings settings);

		/// <summary>
		/// When already Active, this restarts from the beginning. With resumeTimers it only
		/// restarts the fallback timer without requesting an ad.
		/// </summary>
		protected void StartRotation(bool resumeTimers) {
			if (Active) {
				RestartRotation();
				return;
			}

			if (resumeTimers) {
				ThreadingExtensions.CallOnUI(() => {
					FallbackTimer.Start();
				});
			} else {
				GetNextAd();
			}
			Active = true;
		}

		protected void StopRotation() {
			StopTimers();
			Active = false;
		}

		protected void RestartRotation() {
			Logger.DebugT(TAG, "Restarting ad rotation");

			StopTimers();

			CurrIndex = int.MinValue;

			GetNextAd();
		}

		public void SetDebugLabelVisible(bool visible) {
			if (OnDebugLabelVisible != null) {
				OnDebugLabelVisible(this, visible);
			}
		}

		public List<string> GetAllProvidersList() {
			List<string> providerNamesList = new List<string>();

			// AllProvidersData must be set, since foreach over null throws. Each element is cast
			// to IProvider.
			foreach (IProvider element in this.allProvidersData) {
				providerNamesList.Add(element.Name);
			}
			return providerNamesList;
		}

		protected virtual void StartTimers() {
			if (FallbackTimer != null) {
				ThreadingExtensions.CallOnUI(() => {
					FallbackTimer.Start();
				});
			}
		}

		protected virtual void StopTimers() {
			if (FallbackTimer != null) {
				ThreadingExtensions.CallOnUI(() => {
					FallbackTimer.Stop();
				});
			}
		}

		private List<string> ValidateAndSetNewProviders(List<string> providerNamesList) {
			var currentProviders = new List<string>();

			// The active data is cleared before the check, so a failed call leaves both lists
			// empty.
			this.CurrentProvidersData.Clear();

			//check if we have any provider
			if (allProvidersData == null || allProvidersData.Count == 0) {
				Logger.ErrorT(TAG, "No provider object set yet. Forgot to initialize AdManager?");
				return currentProviders;
			}

			foreach (var provider in providerNamesList) {
				// Matching is case-insensitive and takes the first match, so a duplicate name adds
				// the same provider twice.
				var index = allProvidersData.FindIndex((x) => ((IProvider)x).Name.Equals(provider, StringComparison.OrdinalIgnoreCase));

				if (index > -1) {
					var prov = allProvidersData[index];
					CurrentProvidersData.Add(prov);
					currentProviders.Add(provider);
				} else {
					Logger.DebugT(TAG, "Provider: " + provider + " not found in all providers data");
				}
			}

			Logger.DebugT(TAG, String.Format("New {0} providers set: {1}", typeof(Manager).Name, String.Join(", ", currentProviders.ToArray())));

			// A running rotation would otherwise keep its old position against the changed list.
			if (Active) {
				//restart the rotation with the new provider list
				RestartRotation();
			}

			return currentProviders;
		}

		/// <summary>
		/// Stop the fallback timer and move on to the next provider
		/// </summary>
		internal virtual void ResetToNextProvider() {
			// The timer is stopped on the UI thread. GetNextAd runs only while Active, so a
			// stopped rotation is never advanced.
			ThreadingExtensions.CallOnUI(() => {
				FallbackTimer.Stop();
			});

			if (Active) {
				GetNextAd();
			}
		}

		/// <summary>
		/// Reached from the timer Tick when a provider took longer than the interval.
		/// </summary>
		protected virtual void FallbackTimerFired() {
			Logger.DebugT(TAG, String.Format("Fallback timer fired"));
			ResetToNextProvider();
		}

		protected virtual void CallNewElementEvent(object sender, AdNewElementArgs args) {
			Logger.DebugT(TAG, "Requesting new element: " + args.AdProviderName);

			if (OnNewElement != null) {
				OnNewElement(sender, args);
			}
		}

		protected virtual void CallAdRecievedEvent(object sender, AdEventArgs args) {
			Logger.DebugT(TAG, "Ad recieved for: " + args.AdProviderName);

			if (OnAdReceived != null) {
				OnAdReceived(sender, args);
			}
		}

		protected void CallAdErrorEvent(object sender, AdErrorEventArgs args) {
			Logger.DebugT(TAG, String.Format("Ad provider error: Provider= {0} Err= {1}", args.AdProviderName, args.ErrorMessage));
			if (OnAdError != null) {
				OnAdError(sender, args);
			}
		}

		/// <summary>
		/// The timer restarts only if rotation was running when the app was suspended.
		/// </summary>
		private void Current_Resuming(object sender, object e) {
			if (Active) {
				StartTimers();
			}
		}

		private void Current_Suspending(object sender, object e) {
			if (Active) {
				StopTimers();
			}
		}

		protected virtual void SetTestMode(bool testEnabled) {
			if (FallbackTimer != null) {
				ThreadingExtensions.CallOnUI(() => {
					FallbackTimer.Stop();
					// The test interval replaces the load timeout, and turning test mode off
					// restores AdLoadTimeout.
					FallbackTimer.Interval = testEnabled ? TimeSpan.FromSeconds(TEST_FALLBACK_INTERVAL) : TimeSpan.FromSeconds(this.AdLoadTimeout);
				});
			}
		}

		protected abstract void GetNextAd();
	}
}
