using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Renrebex.Core;
using Renrebex.Core.Animations;
using Renrebex.GameClient;
using Renrebex.GameClient.Animations;
using Renrebex.GameClient.Animations.HeadSlap;
using Renrebex.GameClient.Animations.Idle;
using Renrebex.GameClient.Animations.Poke;
using Renrebex.GameClient.GameLogic;
using Renrebex.TalkingFriends.Animations;
using Renrebex.WinUtils;
using Xunit;

namespace Renrebex.Tests.GameClient
{
    [Collection("StorageManager")]
    public class AnimationBundleTests
    {
        private const int Frames = 100;

        [Fact]
        public void EveryAnimationSantaPlaysIsInTheShippedIndexWithEveryFrameItUses()
        {
            // The shipped index read by EngineImpl.SetupVP8Decoder's rule: one name:frameCount a line,
            // each animation starting where the lines before it end. (SetupVP8Decoder itself opens the
            // file through SharpDX's NativeFileStream, which calls kernel32 and cannot run here.)
            string videos = Path.Combine(System.AppContext.BaseDirectory, "Assets", "Videos");
            Dictionary<string, int> index = File.ReadAllLines(Path.Combine(videos, "animations.txt"))
                .Where(line => line.Length > 0).Select(line => line.Split(':'))
                .ToDictionary(parts => parts[0], parts => (int)uint.Parse(parts[1]));
            // The bundle holds that many frames (the IVF header's frame count).
            Assert.Equal(index.Values.Sum(), BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(videos, "animations.ivf")), 24));

            // Santa's animations are built as the game builds them, against an engine that knows the
            // indexed names only. Each adds its frames before its first sound, and that sound cannot load
            // here (SoundEffect opens the WAV through NativeFileStream too), which ends the build.
            // Santa has no add-ons (AppConfiguration's default, which another test changes).
            StorageManager.Current = new TestStorage();
            AppConfiguration.HasAddons = false;
            IEngine previous = Engine.Instance;
            // Each animation is longer than any the game indexes into.
            var engine = new RecordingEngine(Frames, index.Keys);
            Engine.Instance = engine;
            Action<Action> build = action => { try { action(); } catch (NullReferenceException) { } };
            try
            {
                build(() => new IntroAnimation());
                for (int i = 0; i < 32; i++)
                {
                    // Both of their random halves.
                    build(() => new MilkAndCookiesAnimation());
                    build(() => new YawnAnimation());
                }
                build(() => new PresentAnimation());
                build(() => new KickGiftAnimation().OnEntry());
                NextGiftAnimation.ResetNumberOfOpenedGifts();
                build(() => new NextGiftAnimation().OnEntry());
                PhotoshootingAnimation.Photos.Reset();
                for (int i = PhotoshootingAnimation.Photos.Count(); i > 0; i--)
                    build(() => new PhotoshootingAnimation());
                build(() => new PhotoshootingAssAnimation());
                build(() => new SnowingAnimation());
                build(() => new StandUpAnimation());
                build(() => new SnowballHitAnimation());
                build(() => new SnowballLoopAnimation());
                build(() => new HoHoHoAnimation());
                build(() => new BlinkAnimation());
                build(() => new PokeHeadAnimation().OnEntry());
                build(() => new HeadSlapLeftAnimation().OnEntry());
                build(() => new HeadSlapRightAnimation().OnEntry());
                build(() => new PokeBallsAnimation(true).OnEntry());
                build(() => new PokeBallsAnimation(false).OnEntry());
                // A laugh within five seconds of the last one loops the middle frames. (The sound ends
                // OnEntry before it notes the time, so the time of the last laugh is set here.)
                build(() => new PokeLaughAnimation().OnEntry());
                typeof(PokeLaughAnimation).GetField("lastLaugh", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                build(() => new PokeLaughAnimation().OnEntry());
                // MainState's idle and listen animations.
                build(() => new IdleAnimation(null, null, SantaAnimations.TALK, 0, 15));
                build(() => new DefaultListenAnimation(new SantaSpeechAnimation()).OnEntry());
            }
            finally
            {
                Engine.Instance = previous;
            }

            // Every animation name the game declares was built. The gifts after the first (gift_<name>)
            // are read from PresentState's table: drawing them here would move its shared gift order.
            var built = engine.Requested;
            Assert.Subset(new HashSet<string>(built.Select(r => r.Key)),
                new HashSet<string>(typeof(SantaAnimations).GetFields().Select(f => (string)f.GetValue(null))));
            var gifts = (string[])typeof(PresentState).GetField("GIFT_NAMES", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.All(gifts, gift => Assert.True(index["gift_" + gift] > 0, gift));

            // Consecutive frames of one animation are one request, from its first to its last frame.
            // The engine's last frame stands for "the last frame" or "to the end", which any length
            // has; any other frame must be in the index.
            Func<int, int> needs = frame => frame == Frames - 1 ? 1 : frame + 1;
            for (int i = 0, first = 0; i < built.Count; i++)
            {
                string name = built[i].Key;
                if (i + 1 < built.Count && built[i + 1].Key == name && built[i + 1].Value == built[i].Value + 1)
                    continue;
                int needed = Math.Max(needs(built[first].Value), needs(built[i].Value));
                Assert.True(index[name] >= needed, string.Format("{0} has {1} frames, the game uses {2}", name, index[name], needed));
                first = i + 1;
            }
        }
    }
}
