/*
 * Describes a named animation by its frame count and builds a bitmap proxy for each frame.
 */
namespace Renrebex.Core.Animations
{
    public interface IAnimationDescription
    {
        string Name { get; }

        int FrameCount { get; }

        BitmapProxy CreateProxyForFrame(int frame);
    }
}
