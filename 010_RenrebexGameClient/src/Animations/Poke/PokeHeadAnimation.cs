/*
 * Head poke hit animation. Its frames are added once in the constructor, while each entry counts
 * the hit, appends ten copies of the last frame when angry, and picks one of three slap sounds.
 */
using Renrebex.Utils;

namespace Renrebex.GameClient.Animations.Poke
{
    public class PokeHeadAnimation : HitAnimation
    {
        public PokeHeadAnimation()
        {
            // These frames are loaded before OnEntry runs, so the anger extension in OnEntry is
            // appended after the full frame run.
            AddImagesFromAnimation("poke_head");
        }

        public override void OnEntry()
        {
            base.OnEntry();

            if (IsSantaAngry)
            {
                AddLastImageFromAnimationNTimes("poke_head", 10);
            }

            int soundToPlay = Util.RandomIndex(3);

            switch (soundToPlay)
            {
                case 0:
                    SetSound("slap3.wav");
                    break;
                case 1:
                    SetSound("slap4.wav");
                    break;
                case 2:
                    SetSound("slap5.wav");
                    break;
            }
        }

        public override BaseAnimation GetAnimation()
        {
            return new PokeHeadAnimation();
        }
    }
}
