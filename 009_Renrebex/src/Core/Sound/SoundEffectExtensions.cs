/*
 * Builds sound effects and instances from a name relative to the configured sound directory, going
 * through SoundEffect.Create and so through its path cache.
 */
namespace Renrebex.Core.Sound
{
    public class SoundEffectExtensions
    {
        public static SoundEffect CreateFromSoundsDirectory(string soundName)
        {
            // The name is appended with no separator added, so SoundDirectory must end with one.
            SoundEffect instance = SoundEffect.Create(AppConfiguration.SoundDirectory + soundName);
            return instance;
        }

        public static SoundEffectInstance CreateInstanceFromSoundsDirectory(string soundName)
        {
            SoundEffectInstance instance = SoundEffect.Create(AppConfiguration.SoundDirectory + soundName).CreateInstance();
            return instance;
        }
    }
}
