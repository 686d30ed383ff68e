/*
 * Intro animation with priority int.MaxValue that builds its frames from the intro and stand_up
 * sequences. It starts sound 110 on the superstars generator at cycle 0 and returns null from
 * GetAnimation, so it names no successor.
 */
using Renrebex.Core.Animations;
using Renrebex.Core.Superstars;

namespace Renrebex.GameClient.Animations
{
    public class IntroAnimation : BaseAnimation
    {
        public IntroAnimation() {
            Priority = int.MaxValue;
            AddImagesFromAnimationNTimes("intro", 0, 25);
            AddImagesFromAnimation("intro", -1, -1, false, true);
            AddImagesFromAnimation("stand_up", -1, -1, false, true);
            AddLastImageFromAnimationNTimes("stand_up", 10);

            SetSound("intro3.wav", 0);
        }

        public override void OnPreCycle(int cycle)
        {
            base.OnPreCycle(cycle);

            if (cycle == 0)
            {
                SuperstarsSoundGenerator.Instance.PlaySound(110);
            }
        }

        public override BaseAnimation GetAnimation()
        {
            return null;
        }
    }
}
