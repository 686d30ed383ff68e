/*
 * Callback signature that receives one SoundEffectInstance.
 */
namespace Renrebex.Core.Sound
{
    public delegate void SoundEffectInstanceDelegate(SoundEffectInstance instance);
}
