using SharpDX.Multimedia;
using SharpDX.XAudio2;

namespace Renrebex.Core.Sound
{
    public partial class SoundEffectInstance
    {
    }
}
