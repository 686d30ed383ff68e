/*
 * Builds the game for tests and supplies two test doubles, a state that records the actions fired
 * at it and an engine that records which animations are built and which frames they ask for.
 * Create puts a fresh in-memory settings store in place, turns add-ons off, optionally installs an
 * engine, then runs Main.CreateInstance and ignores the DllNotFoundException raised when the shake
 * sensor is set up. RecordingEngine serves one Description per name it was given, and each
 * Description logs every frame request into the engine's shared lists. Tests read Built and
 * Requested after building animations, since the engine itself never plays, decodes or renders
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renrebex.Core;
using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.Core.Sound;
using Renrebex.GameClient;
using Renrebex.TalkingFriends.Animations;
using Renrebex.WinUtils;
using Windows.Foundation;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.Tests.GameClient
{
    /// <summary>
    /// Creates the game as MainPage's Loaded handler does (Main.CreateInstance), with settings in
    /// memory and no page. The shake sensor is the last thing Main sets up; it is WinRT and cannot
    /// start here, everything before it (state and scene managers, touch zones, main state) is built.
    /// </summary>
    internal static class SantaGame
    {
        /// <summary>
        /// When engine is null, Engine.Instance is left as it is, so the game is built against
        /// whichever engine was installed last.
        /// </summary>
        public static Main Create(IEngine engine = null)
        {
            StorageManager.Current = new TestStorage();
            // Add-ons are static configuration that TalkingFriendsTestSetup turns on, so each
            // creation sets them off again.
            AppConfiguration.HasAddons = false;
            if (engine != null)
                Engine.Instance = engine;

            try
            {
                Main.CreateInstance(null, null);
            }
            catch (DllNotFoundException)
            {
                // Accelerometer.GetDefault(): no WinRT on Linux.
            }
            // Returning Main.Instance after the catch relies on it being assigned before the shake
            // sensor set-up throws.
            return Main.Instance;
        }
    }

    /// <summary>
    /// Current state of the state manager that records the actions fired at it.
    /// </summary>
    internal sealed class RecordingState : State
    {
        /// <summary>
        /// Holds the actions in the order they were fired; TouchZonesTests clears it before each
        /// gesture.
        /// </summary>
        public readonly List<int> Actions = new List<int>();

        public override State OnAction(int actionId)
        {
            Actions.Add(actionId);
            // Returning this keeps this state current, so every later action lands in the same
            // list.
            return this;
        }

        /// <summary>
        /// These members keep the state inert: it never listens and offers no factories, speech or
        /// idle animation.
        /// </summary>
        public override bool ShouldListen { get { return false; } }
        public override IListenAnimationFactory ListenAnimationFactory { get { return null; } }
        public override ITalkAnimationFactory TalkAnimationFactory { get { return null; } }
        public override ISpeechAnimation SpeechAnimation { get { return null; } }
        public override IdleAnimation NewIdleAnimation() { return null; }
    }

    /// <summary>
    /// Engine that knows the named animations (10 frames each unless given) and records which of
    /// them an animation is built from, and in order every frame it asks for.
    /// </summary>
    internal sealed class RecordingEngine : IEngine
    {
        /// <summary>
        /// Gets a name each time frame 0 is requested, so an animation built twice appears twice,
        /// which IdleTests counts.
        /// </summary>
        public readonly List<string> Built = new List<string>();
        /// <summary>
        /// Every frame request in order, repeats included; AnimationBundleTests groups consecutive
        /// frames of one name into a single range.
        /// </summary>
        public readonly List<KeyValuePair<string, int>> Requested = new List<KeyValuePair<string, int>>();
        /// <summary>
        /// Keyed by name, so a name passed twice to the constructor yields a single entry.
        /// </summary>
        private readonly Dictionary<string, IAnimationDescription> descriptions = new Dictionary<string, IAnimationDescription>();
        private readonly int frameCount;

        /// <summary>
        /// Each named animation gets 10 frames.
        /// </summary>
        public RecordingEngine(params string[] animations) : this(10, animations)
        {
        }

        /// <summary>
        /// All animations share this one frame count.
        /// </summary>
        public RecordingEngine(int frameCount, IEnumerable<string> animations)
        {
            this.frameCount = frameCount;
            foreach (string name in animations)
                descriptions[name] = new Description(this, name);
        }

        private sealed class Description : IAnimationDescription
        {
            private readonly RecordingEngine engine;

            public Description(RecordingEngine engine, string name)
            {
                this.engine = engine;
                Name = name;
            }

            public string Name { get; private set; }
            public int FrameCount { get { return engine.frameCount; } }

            public BitmapProxy CreateProxyForFrame(int frame)
            {
                engine.Requested.Add(new KeyValuePair<string, int>(Name, frame));
                // Only a request for frame 0 counts as a build, so an animation that starts from a
                // later frame is missing from Built.
                if (frame == 0)
                    engine.Built.Add(Name);
                // The proxy only carries the name and frame; no frame is decoded.
                return new BitmapProxy(Name, frame);
            }
        }

        /// <summary>
        /// Reports success without playing anything.
        /// </summary>
        public bool PlayAnimation(AnimationBase animation, bool playAsAux = false) { return true; }

        public Dictionary<string, IAnimationDescription> GetAnimationDescriptions() { return descriptions; }
        /// <summary>
        /// Builds a new description on each call, for any name, whether or not it was registered.
        /// </summary>
        public VideoAnimationDescription GetAnimationDescription(string animationName) { return new VideoAnimationDescription(animationName, 0, frameCount, null); }

        public int VideoWidth { get { return 320; } }
        public int VideoHeight { get { return 480; } }
        public int SceneWidth { get; set; }
        public int SceneHeight { get; set; }
        public int SceneXOffset { get { return 0; } }
        public Size SceneSpaceToVideoSpaceRatio { get { return new Size(1, 1); } }
        public AnimationElement LastFrame { get { return null; } }
        public event FrameEventHandler FrameIncreased { add { } remove { } }
        public event FrameEventHandler FrameRendered { add { } remove { } }
        public event FrameEventHandler FrameSkipped { add { } remove { } }
        public int GetFPS { get { return 10; } }
        public Listener DefaultListener { get { return null; } }
        public AnimationBase CurrentAnimation { get { return null; } }
        public AnimationBase StoppedAnimation { get { return null; } }
        public Task InitializeListenerAsync(string microphoneIconName = null) { return Task.CompletedTask; }
        public bool EndAnimation(AnimationBase animation) { return true; }
        /// <summary>
        /// Always returns the lower bound, so any random choice made through the engine is
        /// repeatable: Rand(0, 3) gives 0.
        /// </summary>
        public int Rand(int from, int to) { return from; }
        /// <summary>
        /// Decoding throws, so any path that needs real frame data fails, while the render methods
        /// below do nothing.
        /// </summary>
        public byte[] DecodeFrame(string name, uint frame) { throw new NotSupportedException(); }
        public void DecodeFrame(string name, uint frame, WriteableBitmap bitmap) { throw new NotSupportedException(); }
        public void DecodeFrame(string name, uint frame, byte[] buffer) { throw new NotSupportedException(); }
        public void RenderFrame(string name, uint frame) { }
        public bool RenderFrameTo(AnimationElement element, byte[] buffer) { return false; }
        public void RenderFrame(AnimationElement element) { }
        public void Start() { }
        public void Stop() { }
        public void Pause() { }
        public void Resume() { }
    }
}
