/*
 * Sets out the animation engine: video and scene sizes, a scene x offset and the scene-to-video
 * size ratio, frame events, animation descriptions, listener setup, playback, frame decoding and
 * rendering, and start, stop, pause and resume. Each frame event hands its handler the
 * AnimationElement concerned through FrameEventHandler.
 */
using System.Collections.Generic; using System.Threading.Tasks;
using Renrebex.Core.Animations;
using Renrebex.Core.Sound;
using Windows.Foundation;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.Core
{
    /// <summary>
    /// The three frame events share this signature, and e is the animation element that was
    /// increased, rendered or skipped.
    /// </summary>
    public delegate void FrameEventHandler(object sender, AnimationElement e);

    public interface IEngine
    {
        int VideoWidth { get; }

        int VideoHeight { get; }

        int SceneWidth { get; set;}

        int SceneHeight { get; set; }

        int SceneXOffset { get; }

        Size SceneSpaceToVideoSpaceRatio { get; }

        AnimationElement LastFrame { get; }

        event FrameEventHandler FrameIncreased;

        event FrameEventHandler FrameRendered;

        event FrameEventHandler FrameSkipped;

        int GetFPS { get; }

        Listener DefaultListener { get; }

        AnimationBase CurrentAnimation { get; }

        AnimationBase StoppedAnimation { get; }
        
        Dictionary<string, IAnimationDescription> GetAnimationDescriptions();

        VideoAnimationDescription GetAnimationDescription(string animationName);

        Task InitializeListenerAsync(string microphoneIconName = null);

        bool PlayAnimation(AnimationBase animation, bool playAsAux = false);

        bool EndAnimation(AnimationBase animation);

        int Rand(int from, int to);

        /// <summary>
        /// Three DecodeFrame overloads decode one frame of a named animation: into a returned byte
        /// array, into a WriteableBitmap, or into a byte buffer the caller supplies.
        /// </summary>
        byte[] DecodeFrame(string name, uint frame);

        void DecodeFrame(string name, uint frame, WriteableBitmap bitmap);

        void DecodeFrame(string name, uint frame, byte[] buffer);

        void RenderFrame(string name, uint frame);

        bool RenderFrameTo(AnimationElement element, byte[] buffer);

        void RenderFrame(AnimationElement element);

        void Start();

        void Stop();

        void Pause();

        void Resume();
    }
}
