/*
 * Contract for querying the device and OS the app runs on, and for a few device-level actions. It
 * covers identity and OS version, hardware and locale, network state, screen scale and resolution,
 * current time, idle mode, volume, memory use, the storage path and UI-thread checks. Callers
 * depend on this interface rather than on a concrete device class.
 */
using Renrebex.WinUtils.Device;
using Renrebex.WinUtils.Utils;
using System;

namespace Renrebex.WinUtils
{
    public interface IDeviceManager
    {
        void Initialize();

        string UID { get; }

        Version OSVersion { get; }
        WinFramework OSFramework { get; }
        WinType OSType { get; }

        string DeviceModel { get; }
        ProcArchitecture DeviceProcArchitecture { get; }
        string DeviceManufacturer { get; }
        string DeviceHardwareVersion { get; }
        string DeviceFirmwareVersion { get; }

        string TwoLetterLanguage { get; }
        string TwoLetterRegion { get; }

        bool FastInternetConnection { get; }
        bool IsNetworkAvaliable { get; }
        bool IsInKidsCornerMode { get; }

        double ScaleFactor { get; }
        Resolution ScreenResolutionType { get; }
        Size PhysicalScreenResolution { get; }

        /// <summary>
        /// Milliseconds since the Unix epoch, held as a long because the count passes int.MaxValue
        /// after about 24.8 days.
        /// </summary>
        long CurrentUnixTimeInMs { get; }

        bool IdleModeEnabled { get; }
        void SetIdleMode(bool enabled);
        void ResetSleepIdleTimer();

        float VolumeLevel { get; }

        int AppTotalMemoryUsage { get; }
        int AppCurrentMemoryUsage { get; }

        string InternalStoragePath { get; }

        bool IsUiThread { get; }
        void EnsureUiThread();
        void EnsureNotUiThread();
        void CallOnUI(Action valueCall);
    }
}
