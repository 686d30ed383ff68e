/*
 * Plays a head slap from the frame set named by AnimationName, which the left and right subclasses
 * set in their constructors. On entry it counts the hit, holds the last frame ten more times when
 * angry, and picks one of two slap sounds.
 */
using Renrebex.Utils;

namespace Renrebex.GameClient.Animations.HeadSlap
{
    public class HeadSlapAnimation : HitAnimation
    {
        protected string AnimationName { get; set; }

        public override void OnEntry()
        {
            base.OnEntry();

            AddImagesFromAnimation(AnimationName);

            if (IsSantaAngry)
            {
                AddLastImageFromAnimationNTimes(AnimationName, 10);
            }

            int soundToPlay = Util.RandomIndex(2);

            switch (soundToPlay)
            {
                case 0:
                    SetSound("slap_02.wav");
                    break;
                case 1:
                    SetSound("slap_03.wav");
                    break;
            }
        }

        public override BaseAnimation GetAnimation()
        {
            // The copy is a plain HeadSlapAnimation rather than the left or right subclass, and
            // only AnimationName is carried over.
            return new HeadSlapAnimation { AnimationName = AnimationName };
        }
    }
}
