/*
 * Implements IDeviceManager for WinRT phone apps: it reports device identity, hardware, network,
 * locale, screen and memory facts, controls whether the display may dim, and runs actions on the
 * UI thread. Initialize must run before the other members, because it captures the dispatcher, the
 * device information and the window bounds, and reads the display scale that the screen members
 * depend on. The two identifiers are computed lazily, cached in fields and persisted through
 * IsolatedStorageProperty. Screen resolution is derived once from bounds times scale and then
 * matched against a fixed set of portrait sizes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Renrebex.WinUtils.Utils;
using Windows.ApplicationModel;
using Windows.Phone.ApplicationModel;
using Windows.Graphics.Display;
using Windows.Networking.Connectivity;
using System.Globalization;
using Renrebex.WinUtils.Device;
using Windows.UI.Core;
using Windows.ApplicationModel.Core;
using Windows.UI.Xaml;
using Windows.ApplicationModel.Resources;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Log;
using Windows.System.Display;
using Windows.Media.Devices;

namespace Renrebex.WinUtils
{
    class WinRTDeviceManager : IDeviceManager
    {
        private const string UNDEFINED_ID = "Undefined";
        /// <summary>
        /// Fallback identifier returned by UDID and UID when they fail; UID also treats it as the
        /// sign that UDID could not be obtained.
        /// </summary>
        private const string UNDEFINED_NUMBER = "00000000";

        private Windows.Security.ExchangeActiveSyncProvisioning.EasClientDeviceInformation deviceInfo;
        private Rect displayBounds;
        /// <summary>
        /// Set only in Initialize; IsUiThread, and so EnsureUiThread, EnsureNotUiThread and
        /// CallOnUI, dereference it.
        /// </summary>
        private CoreDispatcher Dispatcher;

        /// <summary>
        /// GetScreenInfo runs last so that scale is filled before PhysicalScreenResolution first
        /// multiplies displayBounds by it.
        /// </summary>
        public void Initialize()
        {
            Dispatcher = Windows.ApplicationModel.Core.CoreApplication.GetCurrentView().CoreWindow.Dispatcher;
            deviceInfo = new EasClientDeviceInformation();            
            displayBounds = Window.Current.Bounds;
            GetScreenInfo();
        }
   
        #region IDevice

        /// <summary>
        /// Cached UDID; null means it has not been resolved yet.
        /// </summary>
        string deviceUDID = null;
        /// <summary>
        /// Resolution order is: a value stored under "udidAdv", then one stored under "udidGuid",
        /// then a SHA-1 hash of a fixed prefix plus the advertising ID, saved under "udidAdv". If
        /// the advertising ID is null or empty, a new random GUID string is used instead and saved
        /// under "udidGuid". Any exception makes the getter return UNDEFINED_NUMBER.
        /// </summary>
        private string UDID
        {
            get
            {
                try {
                    if(deviceUDID == null) {
                        // "udidAdv" is checked before "udidGuid", so a stored advertising-based id
                        // takes precedence over a stored GUID.
                        IsolatedStorageProperty<string> oldUdid = new IsolatedStorageProperty<string>("udidAdv", null);
                        if(oldUdid.Exists) {
                            deviceUDID = oldUdid.Value;
                            return deviceUDID;
                        }
                        IsolatedStorageProperty<string> storedUdid = new IsolatedStorageProperty<string>("udidGuid", null);
                        if(storedUdid.Exists) {
                            deviceUDID = storedUdid.Value;
                            return deviceUDID;
                        }
                        string udid = Windows.System.UserProfile.AdvertisingManager.AdvertisingId;
                        if(!String.IsNullOrEmpty(udid)) {
                            deviceUDID = CryptoUtils.Sha1("UDID_SALT_PLACEHOLDER" + udid);
                            oldUdid.Value = deviceUDID;
                        } else {
                            Guid guid = System.Guid.NewGuid();
                            deviceUDID = guid.ToString();
                            storedUdid.Value = deviceUDID;
                        }
                    }
                    return deviceUDID;
                } catch {
                    return UNDEFINED_NUMBER;
                }
            }
        }

        string deviceUID = null;
        /// <summary>
        /// Uses a value stored under "uidSL" if one exists; otherwise it converts UDID with
        /// UserIdConverter.UdidToUid. The converted value is cached in the field but not written to
        /// storage. When UDID is UNDEFINED_NUMBER, the throw is caught below and UNDEFINED_NUMBER
        /// is returned without caching, so the next read tries again.
        /// </summary>
        public string UID {
            get {
                try 
                {
                    if(deviceUID == null) {
                        IsolatedStorageProperty<string> storedUid = new IsolatedStorageProperty<string>("uidSL", null);
                        if(storedUid.Exists) {
                            deviceUID = storedUid.Value;
                            return deviceUID;
                        }

                        if (UDID != UNDEFINED_NUMBER){
                            deviceUID = UserIdConverter.UdidToUid(UDID);
                        } else {
                            throw new InvalidDataException("UDID data is not defined");
                        }
                    }
                    return deviceUID;
                } catch {
                    return UNDEFINED_NUMBER;
                }

            }
        }

        /// <summary>
        /// Fixed value; it does not query the running system.
        /// </summary>
        public System.Version OSVersion
        {
            get { return new System.Version("8.1"); }
        }

        public WinFramework OSFramework
        {
            get { return WinFramework.WinRT; }
        }

        public WinType OSType
        {
            get { return WinType.WindowsPhone; }
        }

        /// <summary>
        /// Reads the architecture of the installed app package rather than querying the processor.
        /// Any value other than Arm, X86 or X64 maps to Unknown.
        /// </summary>
        public ProcArchitecture DeviceProcArchitecture
        {
            get
            {
                var arch = Windows.ApplicationModel.Package.Current.Id.Architecture;

                switch (arch)
                {
                    case Windows.System.ProcessorArchitecture.Arm:
                        return ProcArchitecture.ARM;
                    case Windows.System.ProcessorArchitecture.X86:
                        return ProcArchitecture.X86;
                    case Windows.System.ProcessorArchitecture.X64:
                        return ProcArchitecture.x64;
                    default:
                        return ProcArchitecture.Unknown;
                }
            }
        }

        /// <summary>
        /// deviceInfo stays null until Initialize runs, which is what this assert and the three
        /// below guard against.
        /// </summary>
        public string DeviceModel
        {
            get 
            { 
                Assert.NotNull(deviceInfo, "deviceInfo");
                return deviceInfo.SystemProductName;
            }
        }

        public string DeviceManufacturer
        {
            get 
            {
                Assert.NotNull(deviceInfo, "deviceInfo");
                return deviceInfo.SystemManufacturer; 
            }
        }

        public string DeviceHardwareVersion
        {
            get 
            { 
                Assert.NotNull(deviceInfo, "deviceInfo");
                return deviceInfo.SystemHardwareVersion;
            }
        }

        public string DeviceFirmwareVersion
        {
            get 
            { 
                Assert.NotNull(deviceInfo, "deviceInfo");
                return deviceInfo.SystemFirmwareVersion;
            }
        }
        
        public bool IsInKidsCornerMode
        {
            get 
            {
                // Alternate is the application profile mode the platform uses for Kids Corner.
                return ApplicationProfile.Modes == ApplicationProfileModes.Alternate; 
            }
        }

        /// <summary>
        /// The decision rests on the IANA interface type of the adapter behind the internet
        /// profile. With no profile the type stays 0 and the result is false. Types such as
        /// cellular also fall to default, so for example a Wi-Fi adapter (71) gives true while a
        /// mobile data adapter gives false.
        /// </summary>
        public bool FastInternetConnection
        {
            get
            {
                ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                uint ianaInterfaceType = 0;
                if (connectionProfile != null)
                    ianaInterfaceType = connectionProfile.NetworkAdapter.IanaInterfaceType;


                switch (ianaInterfaceType)
                {
                    // Ethernet
                    case 6:
                    // IEEE 802.11 wireless
                    case 71:
                    // IEEE 1394 (Firewire)
                    case 144:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Only full InternetAccess counts; local-only or constrained connectivity is reported as
        /// unavailable.
        /// </summary>
        public bool IsNetworkAvaliable
        {
            get
            {
                ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                return (connectionProfile != null && connectionProfile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess);
            }
        }

        public string InternalStoragePath
        {
            get { return StorageManager.Current.LocalFolder.Path; }
        }

        /// <summary>
        /// Cache for PhysicalScreenResolution; Size.Empty means it has not been computed yet.
        /// </summary>
        private Renrebex.WinUtils.Utils.Size size = Renrebex.WinUtils.Utils.Size.Empty;
        /// <summary>
        /// Fills scale from the ratio of raw pixels to view pixels, and the raw DPI fields, for the
        /// current view.
        /// </summary>
        private void GetScreenInfo()
        {
            var displayInformation = DisplayInformation.GetForCurrentView();
            scale = displayInformation.RawPixelsPerViewPixel;
            rawDpiX = displayInformation.RawDpiX;
            rawDpiY = displayInformation.RawDpiY;
        }

        public string TwoLetterLanguage 
        {
            get {
                CultureInfo ci = CultureInfo.CurrentUICulture;
                return ci.TwoLetterISOLanguageName;
            }
        }

        public string TwoLetterRegion 
        {
            get {
                RegionInfo ri  = RegionInfo.CurrentRegion;
                return ri.TwoLetterISORegionName;
            }
        }

        private double scale;
        private float rawDpiX;
        private float rawDpiY;
        
        public double ScaleFactor 
        { 
            get { return scale; }
        }

        /// <summary>
        /// Computed once and then cached: the bounds captured in Initialize are in view pixels, so
        /// each side is multiplied by the scale and floored. For example, 360x640 bounds at scale
        /// 2.0 give 720x1280. Later changes to the window bounds are not reflected.
        /// </summary>
        public Renrebex.WinUtils.Utils.Size PhysicalScreenResolution
        {
            get 
            {
                if (size == Renrebex.WinUtils.Utils.Size.Empty)
                {
                    // Reads the display information again if the scale is still zero, for example
                    // when Initialize's read produced no positive value.
                    if (ScaleFactor <= 0)
                    {
                        GetScreenInfo();
                    }
                    double width = Math.Floor(displayBounds.Width * ScaleFactor);
                    double height = Math.Floor(displayBounds.Height * ScaleFactor);
                    size = new Renrebex.WinUtils.Utils.Size(width, height);
                }
                return size;
            }
        }

        /// <summary>
        /// Each test compares the portrait size against exact pixel counts, and no two tests accept
        /// the same size, so the first match decides. Any size not listed, such as 720x1200, gives
        /// Unknown.
        /// </summary>
        public Resolution ScreenResolutionType
        {
            get {
                if (IsWQHD) {
                    return Resolution.WQHD;
                }
                if (Is1080p) {
                    return Resolution.HD1080p;
                }
                if (Is720p) {
                    return Resolution.HD720p;
                }
                if (IsWXGA) {
                    return Resolution.WXGA;
                }
                if (IsXGA) {
                    return Resolution.XGA;
                }
                if (IsQHD) {
                    return Resolution.QHD;
                }
                if (IsWVGA) {
                    return Resolution.WVGA;
                } 
                if (IsWinRTSmall) {
                    return Resolution.WinRTSmall;
                }

                return Resolution.Unknown;
            }
        }

        /// <summary>
        /// Orients the size as portrait by putting the smaller side first, so a landscape 1280x720
        /// is tested as 720x1280 and each rule below needs only one orientation.
        /// </summary>
        Renrebex.WinUtils.Utils.Size PortraitResolutionSize
        {
            get
            {
                Renrebex.WinUtils.Utils.Size resolution = PhysicalScreenResolution;

                if (resolution.Width > PhysicalScreenResolution.Height)
                {
                    return new Renrebex.WinUtils.Utils.Size(PhysicalScreenResolution.Height, PhysicalScreenResolution.Width);
                }
                return PhysicalScreenResolution;
            }
        }

        private bool IsWQHD
        {
            get
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 1440d && PortraitResolutionSize.Height == 2560d;
            }
        }

        private bool Is1080p
        {
            get
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 1080d && PortraitResolutionSize.Height == 1920d;
            }
        }

        private bool Is720p
        {
            get
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 720d && PortraitResolutionSize.Height == 1280d;
            }
        }

        /// <summary>
        /// Three distinct sizes, 768x1280, 768x1366 and 800x1280, all count as WXGA.
        /// </summary>
        private bool IsWXGA
        {
            get 
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return ((res.Width == 768d && PortraitResolutionSize.Height == 1280d) ||
                        (res.Width == 768d && PortraitResolutionSize.Height == 1366d) ||
                        (res.Width == 800d && PortraitResolutionSize.Height == 1280d));
            }
        }

        private bool IsXGA
        {
            get
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return (res.Width == 768d && PortraitResolutionSize.Height == 1024d);
            }
        }

        private bool IsFWVGA
        {
            get
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 480d && PortraitResolutionSize.Height == 854d;
            }
        }

        private bool IsQHD
        {
            get
            {
                
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 540d && PortraitResolutionSize.Height == 960d;
            }
        }

        private bool IsWVGA
        {
            get
            {                
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 480d && PortraitResolutionSize.Height == 800d;
            }
        }

        private bool IsWinRTSmall
        {
            get 
            {
                Renrebex.WinUtils.Utils.Size res = PortraitResolutionSize;
                return res.Width == 857d && PortraitResolutionSize.Height == 1317d;
            }
        }

        /// <summary>
        /// Reads the app's memory usage limit, not its current usage, in bytes and converts it to
        /// whole mebibytes by integer division by 1048576. For example, a 408944640-byte limit
        /// gives 390. Any exception yields 0.
        /// </summary>
        public int AppTotalMemoryUsage
        {
            get
            {
                try {
                    return (int)(Windows.System.MemoryManager.AppMemoryUsageLimit / 1048576);
                } catch {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Current usage, converted to mebibytes the same way, with 0 returned on any exception.
        /// </summary>
        public int AppCurrentMemoryUsage
        {
            get
            {
                try {
                    return (int)(Windows.System.MemoryManager.AppMemoryUsage / 1048576);
                } catch {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Milliseconds elapsed since 1970-01-01 measured against UtcNow, truncated to a long.
        /// </summary>
        public long CurrentUnixTimeInMs
        {
			get{
				DateTime epochTime = new DateTime(1970, 1, 1); 
				DateTime currentTime = DateTime.UtcNow;
				return (long)(currentTime-epochTime).TotalMilliseconds;
			}
        }

        /// <summary>
        /// Idle mode is on whenever this class holds no active display request.
        /// </summary>
        public bool IdleModeEnabled
        {
            get { return !IsDisplayActive; }
        }

        /// <summary>
        /// dispRequest is created lazily inside the UI callback. IsDisplayActive records whether
        /// RequestActive is outstanding, so every RequestRelease follows a matching RequestActive.
        /// </summary>
        DisplayRequest dispRequest;
        bool IsDisplayActive;

        /// <summary>
        /// Disabling idle mode issues RequestActive and enabling it issues RequestRelease.
        /// Repeating the current state does nothing. The work is handed to
        /// ThreadingExtensions.CallOnUI, and exceptions are logged rather than rethrown.
        /// </summary>
        public void SetIdleMode(bool enabled)
        {
            ThreadingExtensions.CallOnUI(() =>
            {
                try
                {
                    if (dispRequest == null)
                    {
                        dispRequest = new DisplayRequest();
                    }

                    if (enabled && IsDisplayActive)
                    {
                        dispRequest.RequestRelease();
                        IsDisplayActive = false;
                    }
                    else
                        if (!IsDisplayActive && !enabled)
                        {
                            dispRequest.RequestActive();
                            IsDisplayActive = true;
                        }
                }
                catch (Exception e)
                {
                    Renrebex.WinUtils.Log.Logger.Error(e, "Error creating DisplayRequest");
                }
            });         
        }

        /// <summary>
        /// Activating and then releasing the request restarts the system's screen-timeout
        /// countdown. Both calls are made in this order on the UI thread, and only while idle
        /// mode is enabled, so an outstanding request is left active.
        /// </summary>
        public void ResetSleepIdleTimer()
        {
            ThreadingExtensions.CallOnUI(() =>
            {
                // While a request is active the screen cannot time out, so there is no countdown
                // to restart.
                if (IsDisplayActive)
                    return;
                this.SetIdleMode(false);
                this.SetIdleMode(true);
            });
        }
        #endregion

        #region IVolumeManager
        public float VolumeLevel 
        {
            get { return 0.5f; } // default is 50% volume level
        }
        #endregion 

        #region IThreading
        #pragma warning disable 1998

        /// <summary>
        /// True when the calling thread is the one that owns the dispatcher captured in Initialize.
        /// </summary>
        public bool IsUiThread { get { return Dispatcher.HasThreadAccess; } }

        public void EnsureUiThread()
        {
            if (!IsUiThread)
                throw new InvalidOperationException("Not running on UI thread");
        }

        public void EnsureNotUiThread()
        {
            if (IsUiThread)
                throw new InvalidOperationException("Running on UI thread");
        }

        /// <summary>
        /// Off the UI thread the action is queued at Normal priority and the RunAsync result is not
        /// awaited, so this returns before the action runs and exceptions from it do not reach the
        /// caller. On the UI thread the action runs synchronously.
        /// </summary>
        public void CallOnUI(Action valueCall)
        {
            if (!IsUiThread)
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () => { valueCall(); });
            else
                valueCall();
        }

        #pragma warning restore 1998
        #endregion
    }
}
