/*
 * Starts playback by creating a new sound instance and playing it; the instance is not kept, so
 * callers cannot stop it afterward.
 */
namespace PlatformPCL.Sound
{
    sealed internal class PlatformSound : IPlatformSound
    {
        internal PlatformSound()
        {
        }

        #region IPlatformSound Members

        public void StartPlay(CachedAudioFile cachedSound)
        {
            cachedSound.CreateSoundInstance().Play();
        }

        public void StartPlay(CachedSound cachedSound)
        {
            cachedSound.CreateSoundInstance().Play();
        }

        #endregion
    }
}
