/*
 * Installs this platform's implementations into the shared Platform, sound, storage, timer,
 * microphone and cached-sound factory singletons, replacing whatever those static members held
 * before Extend ran.
 */
using Windows.UI.Xaml.Navigation;
using PlatformPCL.Sound;
using PlatformPCL.Threading;
using PlatformPCL.Storage;
using PlatformPCL;

namespace PlatformPCL
{
    public static class PlatformExt
    {
        public static void Extend()
        {
            Platform.Instance = new PlatformPCL.Platform();
            Platform.PlatformSound = new PlatformPCL.Sound.PlatformSound();
            Platform.PlatformStorage = PlatformStorage.Instance;
            TimerImpl.Extend();
            // The WASAPI-based class, not the MediaCapture one, becomes Microphone.Instance here.
            Microphone_XNA_WASAPI.Extend();
            PlatformPCL.Sound.CachedSoundFactoryImpl.Extend();
            PlatformPCL.Sound.CachedAudioFileFactoryImpl.Extend();
        }
    }
}
